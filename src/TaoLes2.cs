/*
 * Drag-and-drop behaviour for the Lesson2 piece tied to index 7 of lesson2.catdo and posBack.
 * Pressing it locks the other pieces and hides the hint. Releasing it starts MoveBack, which does
 * nothing once the piece has scored; otherwise MoveBack unlocks all pieces and returns this one to
 * posBack[7] in 0.3 s. A trigger with a "thung3" collider stops its animation, sets check,
 * increments countThung3 and countStar, and runs CatDo. CatDo shows a star, hides the piece, and
 * on the ninth score plays the ending that readies objMove[4].
 */
using System.Collections;
using UnityEngine;

public class TaoLes2 : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject effect;
    public Lesson2 lesson2;
    /// <summary>
    /// False until the piece is scored; once true, dragging and returning are both skipped.
    /// </summary>
    private bool check;

    private void OnMouseDrag()
    {
        if (check == false)
        {
            // Uses a depth of 20, so the piece is placed 20 units in front of the main camera.
            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            var objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }

    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        lesson2.huondanxepdo.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Disables every other piece's collider so only this piece is active while held.
        for (var i = 0; i < lesson2.catdo.Length; i++)
            if (i != 7)
                lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = false;
    }

    private void OnMouseUp()
    {
        // Always starts MoveBack; the check for a scored piece happens inside it.
        StartCoroutine(MoveBack());
    }

    IEnumerator MoveBack()
    {
        if (check == false)
        {
            SoundManager.Sound.actionSound.ItemMove();
            // Unlike the lock in OnMouseDown, this loop has no skip and turns on every collider in
            // catdo, including index 7.
            for (var i = 0; i < lesson2.catdo.Length; i++) lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = true;
            iTween.MoveTo(gameObject,
                iTween.Hash("position", lesson2.posBack[7].position, "time", 0.3f, "easetype",
                    iTween.EaseType.linear));
            // Off for the 0.3 s return, the tween's own duration, then back on so the piece can be
            // picked up again.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "thung3")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            check = true;
            lesson2.countThung3++;
            lesson2.countStar++;
            // Moves the piece onto the target's position over 1 s while CatDo shrinks it to zero.
            iTween.MoveTo(gameObject, other.transform.position, 1);
            StartCoroutine(CatDo());
        }
    }

    IEnumerator CatDo()
    {
        // Read now: a piece dropped during the waits below adds to countStar too.
        int count = lesson2.countStar;
        SoundManager.Sound.actionSound.SuccessAction();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.ScaleTo(gameObject, Vector3.zero, 0.5f);
        // The star grows to full size over 0.5 s with linear easing. Its index is countThung3 - 1,
        // so the first score lights star[0].
        iTween.ScaleTo(lesson2.star[lesson2.countThung3 - 1].gameObject,
            iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        var destroy = Instantiate(clickEffec, lesson2.star[lesson2.countThung3 - 1].transform.position,
            Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        for (var i = 0; i < lesson2.catdo.Length; i++)
            if (i != 7)
                lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = true;

        yield return new WaitForSeconds(0.3f);
        Destroy(destroy);
        // A count below 9 hides the piece. Exactly 9 starts the ending and leaves the piece active
        // at zero scale, and a higher count does neither.
        if (count < 9) gameObject.SetActive(false);

        if (count == 9)
        {
            yield return new WaitForSeconds(1f);
            var des = Instantiate(effect, lesson2.level2Manager.congchua.transform.position, Quaternion.identity);
            var des1 = Instantiate(effect, lesson2.level2Manager.tienrang.transform.position, Quaternion.identity);
            Destroy(des, 5);
            Destroy(des1, 5);
            lesson2.level2Manager.background.SetActive(false);
            lesson2.level2Manager.setting.SetActive(true);
            lesson2.level2Manager.next.SetActive(true);
            iTween.ScaleTo(lesson2.popup2.gameObject, Vector3.zero, 0.3f);
            SoundManager.Sound.actionSound.ZoomIn();
            lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            // The animator holds state 3 for 4 s before it is reset to 0.
            yield return new WaitForSeconds(4);
            lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
            SoundManager.Sound.actionSound.ItemMove();
            // objMove[4] bounces to posMove[3] in 1 s. The right-hand pointer is moved there first
            // and shown after the move, then objMove[4] becomes clickable.
            iTween.MoveTo(lesson2.level2Manager.objMove[4].gameObject,
                iTween.Hash("position", lesson2.level2Manager.posMove[3].position, "time", 1, "easetype",
                    iTween.EaseType.easeOutBounce));
            lesson2.level2Manager.tayhuongdanphai.transform.position = lesson2.level2Manager.posMove[3].position;
            yield return new WaitForSeconds(1f);
            lesson2.level2Manager.tayhuongdanphai.SetActive(true);
            lesson2.level2Manager.objMove[4].GetComponent<BoxCollider2D>().enabled = true;
            yield return new WaitForSeconds(0.1f);
            // The popup was scaled to zero earlier and is deactivated only now.
            lesson2.popup2.SetActive(false);
        }
    }
}
