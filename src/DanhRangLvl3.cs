/*
 * Counts strokes of a draggable object into a "mieng" trigger and, on the 20th, plays a sequence
 * that clears it away and brings in the next object. Each press shows the sprite with a hint at
 * posMove[15]. Each release returns it to posMove[4] with a hint at posMove[13]. Each trigger
 * entry plays the particles, counts a stroke and starts DanhRang, which acts only on the 20th.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DanhRangLvl3 : MonoBehaviour {
    public GameObject clickEffec;
    public Level3Manager level3Manager;
    public GameObject miengdong;
    public GameObject miengmo;
    public GameObject danhrang;
    public bool check;
    /// <summary>
    /// count holds the strokes so far. It rises on every entry into "mieng" and is never reset
    /// here, so 20 is reached once per scene load.
    /// </summary>
    int count;
    void OnMouseDrag() {
        // From the 20th stroke on, DanhRang moves the brush away even while the pointer is still
        // held.
        if (count >= 20) return;
        Vector3 newPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(newPos);

        this.transform.position = objPos;
    }
    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Each press sets these to fixed values, so repeated presses leave the same state as the
        // first.
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        level3Manager.congchua.GetComponent<Animator>().enabled = false;
        level3Manager.objMove[3].GetComponent<SpriteRenderer>().enabled = false;
        level3Manager.objMove[8].SetActive(false);
        level3Manager.tayhuongdantrai.SetActive(true);
        level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[15].position;
    }

    private void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    IEnumerator MoveBack()
    {
        SoundManager.Sound.actionSound.ItemMove();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        // After release the object returns to posMove[4] and is draggable again until the 20th
        // stroke, which sends it off in DanhRang.
        if (count < 20)
        {
            level3Manager.tayhuongdantrai.SetActive(false);
            iTween.MoveTo(gameObject, iTween.Hash(
            "position", level3Manager.posMove[4].position,
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
            yield return new WaitForSeconds(1);

            level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[13].position;
            level3Manager.tayhuongdantrai.SetActive(true);
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            SoundManager.Sound.actionSound.DanhRang();
            danhrang.SetActive(true);
            // A playbackSpeed of 20 runs the particle system twenty times faster than normal.
            danhrang.GetComponent<ParticleSystem>().playbackSpeed = 20;
            count++;
            level3Manager.tayhuongdantrai.SetActive(false);
            StartCoroutine(DanhRang());
        }
    }
    IEnumerator DanhRang()
    {
        // The test uses == rather than >=, so the finish runs only once even if later entries push
        // count past 20.
        if (count == 20)
        {
            SoundManager.Sound.actionSound.SuccessAction();
            iTween.MoveTo(gameObject, iTween.Hash(
                   "position", level3Manager.posMove[4].position,
                   "time", 1,
                   "easetype", (iTween.EaseType.linear)));
            // The collider is disabled just after the move starts, which ends dragging and further
            // trigger entries for this object.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(2);
            SoundManager.Sound.actionSound.ItemMove();
            // The two objects slide off together, mirrored about x = 0. objMove[4] then bounces
            // into posMove[6] and becomes clickable 1.5 s later, with the right hint beside it.
            iTween.MoveTo(gameObject, iTween.Hash(
                "position", new Vector3(-4.48f, -3.36f, 0),
                "time", 1,
                "easetype", (iTween.EaseType.linear)));
            iTween.MoveTo(level3Manager.objMove[2].gameObject, iTween.Hash(
               "position", new Vector3(4.48f, -3.36f, 0),
               "time", 1,
               "easetype", (iTween.EaseType.linear)));
            yield return new WaitForSeconds(1);

            iTween.MoveTo(level3Manager.objMove[4].gameObject, iTween.Hash(
               "position", level3Manager.posMove[6].position,
               "time", 1,
               "easetype", (iTween.EaseType.easeOutBounce)));
            yield return new WaitForSeconds(0.5f);
            SoundManager.Sound.actionSound.ItemMove();

            yield return new WaitForSeconds(1);
            level3Manager.tayhuongdanphai.SetActive(true);
            level3Manager.tayhuongdanphai.transform.position = level3Manager.posMove[6].position;
            level3Manager.objMove[4].GetComponent<BoxCollider2D>().enabled = true;


        }
    }

}
