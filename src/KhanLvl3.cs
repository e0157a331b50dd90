/*
 * Makes a draggable object a wiper: count rises on each exit from a "vungnuoc" trigger, and the
 * zone's sprite loses 0.1 alpha each time. Dragging and re-enabling the collider after the return
 * to posMove[5] happen only while count is below 10. The tenth exit starts LauNuoc, which hides
 * the zone, moves this object and objMove[4] off to opposite sides, and brings in objMove[10].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KhanLvl3 : MonoBehaviour {
    public GameObject effect;
    public GameObject clickEffec;
    public Level3Manager level3Manager;
    /// <summary>
    /// check is set on the first entry into the zone. Once it is true, releases no longer show the
    /// left hint at posMove[5].
    /// </summary>
    bool check;
    public int count;
    public GameObject vungnuoc;
    public CocNuoc cocnuoc;
	
	void OnMouseDrag () {
        if (count<10)
        {
            Vector3 newPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(newPos);

            this.transform.position = objPos;
        }
    }
    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        level3Manager.tayhuongdantrai.SetActive(true);
        // A press hides the CocNuoc guide and puts the left hint at (0, -2), a fixed point rather
        // than a posMove entry.
        level3Manager.tayhuongdantrai.transform.position = new Vector3(0,-2);
        cocnuoc.huongdanlauban.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
    }

    private void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    IEnumerator MoveBack()
    {
        SoundManager.Sound.actionSound.ItemMove();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
                "position", level3Manager.posMove[5].position,
                "time", 0.5f,
                "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(0.5f);

        if (!check)
        {
            level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[5].position;
            level3Manager.tayhuongdantrai.SetActive(true);
        }
        // The collider switched off at the start of MoveBack comes back only while strokes remain,
        // so after the tenth stroke the object stays unclickable.
        if (count < 10)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "vungnuoc")
        {
            SoundManager.Sound.actionSound.LauKinh();
            check = true;
            level3Manager.tayhuongdantrai.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "vungnuoc")
        {
            // A stroke counts only when the object leaves the zone. Example: from alpha 1, the
            // first exit gives 0.9 and the tenth gives about 0.
            count++;
            vungnuoc.GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.1f);

            // The test uses ==, so LauNuoc starts at the tenth exit and never again.
            if (count == 10)
            {
                StartCoroutine(LauNuoc());
            }
            
        }
    }
    IEnumerator LauNuoc()
    {
        SoundManager.Sound.actionSound.KhenLamDung();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        GameObject destroy = Instantiate(effect, level3Manager.posMove[15].position, Quaternion.identity);
        vungnuoc.SetActive(false);

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", level3Manager.posMove[5].position,
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(2);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(-4,-3.7f,0),
            "time", 1,
            "easetype", (iTween.EaseType.linear)));

        iTween.MoveTo(level3Manager.objMove[4].gameObject, iTween.Hash(
            "position", new Vector3(4, -3.5f, 0),
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(1);
        Destroy(destroy);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(level3Manager.objMove[11].gameObject, iTween.Hash(
           "position", new Vector3(0, -8f, 0),
           "time", 1,
           "easetype", (iTween.EaseType.linear)));
        // congchua shrinks to 0.8 and moves to (0.1, -6) in the same second that objMove[11] drops
        // to (0, -8). objMove[10] then bounces to posMove[8], and its Animator starts 1 s later.
        iTween.ScaleTo(level3Manager.congchua.gameObject, iTween.Hash(
           "scale", new Vector3(0.8f, 0.8f, 0.8f),
           "time", 1,
           "easetype", (iTween.EaseType.linear)));
        iTween.MoveTo(level3Manager.congchua.gameObject, iTween.Hash(
            "position", new Vector3(0.1f, -6, 0),
            "time", 1,
            "easetype", (iTween.EaseType.linear)));

        yield return new WaitForSeconds(1);
        iTween.MoveTo(level3Manager.objMove[10].gameObject, iTween.Hash(
            "position", level3Manager.posMove[8].position,
            "time", 1,
            "easetype", (iTween.EaseType.easeOutBounce)));

        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.ItemMove();
        yield return new WaitForSeconds(0.5f);
        level3Manager.objMove[10].GetComponent<Animator>().enabled = true;
    }
}
