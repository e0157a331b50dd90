/*
 * Drag-and-drop behaviour for the tooth at index 0 of lesson3.rang. While it is held, the tooth
 * draws 10 sorting steps higher and the other teeth's colliders are off. On release without
 * scoring, MoveBack tweens it to posMove[0] and restores both. Touching a collider tagged
 * "demrang" sets check, bumps the shared lesson3.countStar and starts CatRang. CatRang lights a
 * star and hides the tooth. The tooth that makes the count 3 also updates PlayerPrefs, plays the
 * ending on level2Manager, and starts the checklist and level-finish coroutines.
 */
using System.Collections;
using UnityEngine;

public class Rang0 : MonoBehaviour
{
    public GameObject effect;
    public GameObject effectRang;
    public GameObject clickEffec;
    public Lesson3 lesson3;
    /// <summary>
    /// Set once the tooth hits the target. After that, dragging and the return on release stop.
    /// </summary>
    private bool check;

    private void OnMouseDrag()
    {
        if (check == false)
        {
            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            // A depth of 20 gives the point 20 units in front of the main camera.
            var objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }

    private void OnMouseDown()
    {
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        // The +10 keeps the held tooth drawn above the rest. MoveBack takes the 10 off after
        // returning, but a tooth that scores keeps the raised order.
        sprite.sortingOrder = sprite.sortingOrder + 10;
        SoundManager.Sound.actionSound.Click();
        lesson3.level2Manager.tayhuongdan.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Locks the other teeth so only this one responds until MoveBack or CatRang unlocks them.
        for (var i = 0; i < lesson3.rang.Length; i++)
            if (i != 0)
                lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = false;
    }

    private void OnMouseUp()
    {
        if (check == false)
        {
            SoundManager.Sound.actionSound.ItemMove();
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        iTween.MoveTo(gameObject,
            iTween.Hash("position", lesson3.posMove[0].position, "time", 0.5f, "easetype",
                iTween.EaseType.linear));
        // The collider is off for the 0.5 s tween, matching its time, so the tooth can't be caught
        // on the way back.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        sprite.sortingOrder = sprite.sortingOrder - 10;
        // This re-enables every tooth, this one included, which also ends the lock set above.
        for (var i = 0; i < lesson3.rang.Length; i++) lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "demrang")
        {
            check = true;
            lesson3.countStar++;
            StartCoroutine(CatRang());
        }
    }

    IEnumerator CatRang()
    {
        // Read now: a tooth dropped during the waits below adds to countStar too.
        int count = lesson3.countStar;
        effectRang.SetActive(false);
        SoundManager.Sound.actionSound.SuccessAction();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.ScaleTo(gameObject, Vector3.zero, 0.5f);
        // countStar was just incremented, so the first tooth scored fills star[0].
        iTween.ScaleTo(lesson3.star[lesson3.countStar - 1].gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        var destroy = Instantiate(clickEffec, lesson3.star[lesson3.countStar - 1].transform.position,
            Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        for (var i = 0; i < lesson3.rang.Length; i++)
            if (i != 0)
                lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = true;

        yield return new WaitForSeconds(0.3f);
        Destroy(destroy);
        // A count of 1 or 2 hides the tooth, 3 runs the ending, and any other value does neither.
        if (count < 3) gameObject.SetActive(false);

        if (count == 3)
        {
            yield return new WaitForSeconds(1f);
            SoundManager.Sound.actionSound.ZoomIn();
            // GetInt gives 0 for a missing key, so "level3" is written only when "level2" already
            // holds 2.
            if (PlayerPrefs.GetInt("level2") == 2) PlayerPrefs.SetInt("level3", 3);
            var des = Instantiate(effect, lesson3.level2Manager.congchua.transform.position, Quaternion.identity);
            var des1 = Instantiate(effect, lesson3.level2Manager.tienrang.transform.position, Quaternion.identity);
            Destroy(des, 5);
            Destroy(des1, 5);
            lesson3.level2Manager.setting.SetActive(true);
            lesson3.level2Manager.next.SetActive(true);
            lesson3.level2Manager.background.SetActive(false);
            iTween.ScaleTo(lesson3.popup3.gameObject, Vector3.zero, 1f);
            lesson3.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            lesson3.level2Manager.congchua.GetComponent<Animator>().SetInteger("state", 4);
            lesson3.level2Manager.objMove[2].GetComponent<BoxCollider2D>().enabled = true;
            lesson3.level2Manager.objMove[2].GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(3);
            // After 3 s the background, setting and next return to how they were before the
            // ending. The checklist coroutine runs, and 4 s later the level-finish coroutine runs.
            lesson3.level2Manager.background.SetActive(true);
            lesson3.level2Manager.setting.SetActive(false);
            lesson3.level2Manager.next.SetActive(false);
            StartCoroutine(CheckList.StickList.Stick());
            yield return new WaitForSeconds(4);
            StartCoroutine(FinishLevel.Finish.FinishDone());
        }
    }
}
