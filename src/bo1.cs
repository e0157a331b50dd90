/*
 * Clicking this item tweens it toward pos at double scale. It then activates quanaothay[0] and
 * deactivates quanaothay[1] to [4], and animates khayquanao trays 1 to 4 while stopping tray 0.
 * All khayquanao colliders are off during the 0.5 s tween, so no other tray can start at the same
 * time. After 2.5 s tienrang's reaction ends and PlayerPrefs stores 0 under "quanao".
 */
using UnityEngine;
using System.Collections;

public class bo1 : MonoBehaviour {

    public GameObject clickEffec;
    public GameObject pos;
    public GameObject currentPos;
    public Level1Manager level1Manager;
    public GameObject effect;


    void OnMouseDrag()
    {
        // A z of 10 sets the drag depth 10 units in front of the camera, nearer than the bottles'
        // 20.
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
        Vector3 objectPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        this.transform.position = objectPosition;
    }

    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
        level1Manager.countChange = 0;
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        StartCoroutine(ThayDo());
    }

    IEnumerator ThayDo()
    {
        // The item's own collider stays off until 0.5 s after the swap, so it cannot restart
        // ThayDo during the tween.
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        this.gameObject.GetComponent<Animator>().enabled = false;

        iTween.MoveTo(this.gameObject, iTween.Hash("position", pos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(2, 2, 2), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        level1Manager.quanaothay[0].SetActive(true);
        level1Manager.quanaothay[1].SetActive(false);
        level1Manager.quanaothay[2].SetActive(false);
        level1Manager.quanaothay[3].SetActive(false);
        level1Manager.quanaothay[4].SetActive(false);

        level1Manager.khayquanao[0].GetComponent<Animator>().enabled = false;
        level1Manager.khayquanao[1].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[2].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[3].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[4].GetComponent<Animator>().enabled = true;
        // The sprite is hidden while the item snaps back to currentPos at scale 0.5 in 0.1 s, so
        // the jump is not seen, and it reappears 0.5 s later.
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", currentPos.transform.position, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.1f, "easetype", iTween.EaseType.linear));
        GameObject destroy = Instantiate(effect, pos.transform.position, Quaternion.identity);
        SoundManager.Sound.actionSound.SuccessAction();
        
        // checkThayDo stays true from here until the end, 2 s later, so a run that reaches this
        // point in that window skips the praise and tienrang's state 2.
        if (level1Manager.checkThayDo == false)
        {
            SoundManager.Sound.actionSound.KhenDep();
            level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 2);
            level1Manager.checkThayDo = true;
        }

        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
        level1Manager.checkThayDo = false;
        Destroy(destroy);
        // The effect lives 2 s, and the "quanao" value is written only if the coroutine runs to
        // its end.
        PlayerPrefs.SetInt("quanao", 0);
    }




}
