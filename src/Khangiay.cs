/*
 * Lets the player drag one sorting piece with the mouse and scores it when it is dropped into the
 * bin tagged thung1. While the piece is held, every catdo collider except index 2 is off. On
 * release, the colliders come back and the piece tweens to posBack[2], unless check is already
 * set. A scored drop adds to countThung1 and countStar on the shared Lesson2, lights a star and
 * hides the piece. The drop that makes countStar 9 plays the closing sequence on level2Manager.
 */
using UnityEngine;
using System.Collections;

public class Khangiay : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject effect;
    public Lesson2 lesson2;
    /// <summary>
    /// Becomes true in the thung1 trigger and stays true, which freezes the piece against further
    /// drags and returns.
    /// </summary>
    bool check;
    void OnMouseDrag()
    {
        if (!check)
        {
            // The z of 20 is the distance from the camera at which ScreenToWorldPoint places the
            // cursor point.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 posNew = Camera.main.ScreenToWorldPoint(mousePosition);
            this.transform.position = posNew;
        }
    }
    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        lesson2.huondanxepdo.SetActive(false);
        Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
        for (int i = 0; i < lesson2.catdo.Length; i++)
        {
            // Index 2 is excluded, so every other piece is unclickable while this one is held.
            if (i != 2)
            {
                lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }
    void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    IEnumerator MoveBack()
    {
        if (!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            // The other pieces are made clickable again before the tween back starts.
            for (int i = 0; i < lesson2.catdo.Length; i++)
            {
                if (i != 2)
                {
                    lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = true;
                }
            }
            iTween.MoveTo(this.gameObject, iTween.Hash("position", lesson2.posBack[2].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            // The collider stays off for the 0.3 second return, so a piece passing over the bin on
            // its way back does not score.
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(0.3f);
            this.gameObject.GetComponent<BoxCollider2D>().enabled = true;

        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // The tag check is the only filter, so touching any other trigger does nothing.
        if (other.tag == "thung1")
        {
            this.gameObject.GetComponent<Animator>().enabled = false;
            check = true;
            lesson2.countThung1++;
            lesson2.countStar++;
            StartCoroutine(CatDo());
        }

    }
    IEnumerator CatDo()
    {
        // Read now: a piece dropped during the waits below adds to countStar too.
        int count = lesson2.countStar;
        SoundManager.Sound.actionSound.SuccessAction();
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.ScaleTo(this.gameObject, Vector3.zero, 0.5f);
        // countThung1 is shared with other thung1 pieces and was already incremented, so the first
        // thung1 drop uses star[0] and a second uses star[1].
        iTween.ScaleTo(lesson2.star[lesson2.countThung1 - 1].gameObject, new Vector3(1, 1, 1), 0.5f);
        GameObject destroy = Instantiate(clickEffec, lesson2.star[lesson2.countThung1 - 1].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < lesson2.catdo.Length; i++)
        {
            if (i != 2)
            {
                lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = true;
            }

        }
        yield return new WaitForSeconds(0.3f);
        // The effect at the star is destroyed 0.5 seconds after it was created.
        Destroy(destroy);
        // Earlier drops end here; this is the coroutine's last step on this path, so deactivating
        // the object cuts nothing short.
        if (count < 9)
        {
            this.gameObject.SetActive(false);
        }
        // On the drop that makes countStar 9, the object stays active so the coroutine can run on
        // for about 6 more seconds.
        if (count == 9)
        {
            yield return new WaitForSeconds(1);
            GameObject destroyEf1 = Instantiate(effect, lesson2.level2Manager.congchua.transform.position, Quaternion.identity);
            GameObject destroyEf2 = Instantiate(effect, lesson2.level2Manager.tienrang.transform.position, Quaternion.identity);
            Destroy(destroyEf1, 5);
            Destroy(destroyEf2, 5);
            lesson2.level2Manager.background.SetActive(false);
            lesson2.level2Manager.setting.SetActive(true);
            lesson2.level2Manager.next.SetActive(true);
            SoundManager.Sound.actionSound.ZoomIn();
            iTween.ScaleTo(lesson2.popup2.gameObject, Vector3.zero, 0.3f);
            lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            yield return new WaitForSeconds(4f);
            SoundManager.Sound.actionSound.ItemMove();
            lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
            // The hand is moved to posMove[3] before the tween starts, which is also the tween's
            // target, so both end up on the same spot.
            lesson2.level2Manager.tayhuongdanphai.transform.position = lesson2.level2Manager.posMove[3].position;
            iTween.MoveTo(lesson2.level2Manager.objMove[4].gameObject, iTween.Hash("position", lesson2.level2Manager.posMove[3].position, "time", 1,
               "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(1);
            lesson2.level2Manager.tayhuongdanphai.SetActive(true);
            // objMove[4]'s collider is enabled only after its one second bounce has had time to
            // finish.
            lesson2.level2Manager.objMove[4].GetComponent<BoxCollider2D>().enabled = true;
            yield return new WaitForSeconds(0.1f);
            lesson2.popup2.SetActive(false);
        }
    }
}
