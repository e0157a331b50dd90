/*
 * Drag-and-drop behaviour for the tooth at index 1 of lesson3.rang, built the same way as its
 * index-0 counterpart. A press raises its sorting order by 10 and disables the other teeth's
 * colliders. A release before scoring tweens it back to posMove[1], restores the order and unlocks
 * all teeth. A trigger with a "demrang" collider marks it scored, adds to lesson3.countStar and
 * starts CatRang. CatRang shows a star and hides the tooth. When it reads a count of 3, CatRang
 * runs the ending, saves progress to PlayerPrefs and starts the checklist and finish coroutines.
 */
using System.Collections;
using UnityEngine;

public class Rang1 : MonoBehaviour
{
    public GameObject effect;
    public GameObject effectRang;
    public GameObject clickEffec;
    public Lesson3 lesson3;
    /// <summary>
    /// Becomes true on reaching the target. From then on the tooth can't be dragged or sent back.
    /// </summary>
    private bool check;

    private void OnMouseDrag()
    {
        if (check == false)
        {
            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            // Converts the cursor to a world point 20 units in front of the main camera.
            var objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }

    private void OnMouseDown()
    {
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        // Lifts the tooth 10 sorting steps above the others while held. MoveBack lowers it again,
        // while a scored tooth keeps the raised order.
        sprite.sortingOrder = sprite.sortingOrder + 10;
        SoundManager.Sound.actionSound.Click();
        lesson3.level2Manager.tayhuongdan.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Every tooth except index 1 stops receiving clicks until this one is released or scored.
        for (var i = 0; i < lesson3.rang.Length; i++)
            if (i != 1)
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
            iTween.Hash("position", lesson3.posMove[1].position, "time", 0.5f, "easetype",
                iTween.EaseType.linear));
        // The collider is disabled for the 0.5 s tween so a new press or trigger can't happen
        // during the return.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        sprite.sortingOrder = sprite.sortingOrder - 10;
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
        // Since countStar was incremented first, the first tooth scored shows star[0] and the
        // third shows star[2].
        iTween.ScaleTo(lesson3.star[lesson3.countStar - 1].gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        var destroy = Instantiate(clickEffec, lesson3.star[lesson3.countStar - 1].transform.position,
            Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        for (var i = 0; i < lesson3.rang.Length; i++)
            if (i != 1)
                lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = true;

        yield return new WaitForSeconds(0.3f);
        Destroy(destroy);
        // Only the read value of 3 continues into the ending. Values 1 and 2 hide the tooth, and
        // others leave it active.
        if (count < 3) gameObject.SetActive(false);

        if (count == 3)
        {
            yield return new WaitForSeconds(1f);
            SoundManager.Sound.actionSound.ZoomIn();
            // "level3" is set to 3 only when "level2" holds 2; a missing "level2" reads as 0.
            if (PlayerPrefs.GetInt("level2") == 2) PlayerPrefs.SetInt("level3", 3);
            var des = Instantiate(effect, lesson3.level2Manager.congchua.transform.position, Quaternion.identity);
            var des1 = Instantiate(effect, lesson3.level2Manager.tienrang.transform.position, Quaternion.identity);
            Destroy(des, 5);
            Destroy(des1, 5);
            lesson3.level2Manager.background.SetActive(false);
            lesson3.level2Manager.setting.SetActive(true);
            lesson3.level2Manager.next.SetActive(true);
            iTween.ScaleTo(lesson3.popup3.gameObject, Vector3.zero, 1f);
            lesson3.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            lesson3.level2Manager.congchua.GetComponent<Animator>().SetInteger("state", 4);
            // objMove[2] becomes clickable and animated while the praise plays.
            lesson3.level2Manager.objMove[2].GetComponent<BoxCollider2D>().enabled = true;
            lesson3.level2Manager.objMove[2].GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(3);
            lesson3.level2Manager.background.SetActive(true);
            lesson3.level2Manager.setting.SetActive(false);
            lesson3.level2Manager.next.SetActive(false);
            // After a 3 s wait the background and buttons are reverted, then the checklist
            // coroutine starts, and 4 s after that the finish coroutine starts.
            StartCoroutine(CheckList.StickList.Stick());
            yield return new WaitForSeconds(4);
            StartCoroutine(FinishLevel.Finish.FinishDone());
        }
    }
}
