/*
 * Drag-and-drop behaviour for one piece in Lesson2. The piece follows the mouse, and on release it
 * glides back to its start point unless it has touched a collider tagged "thung3". OnMouseDown
 * locks every other piece in lesson2.catdo except index 8, the same index MoveBack uses for
 * posBack. OnTriggerEnter2D sets check, which ends dragging and returning for good, and bumps the
 * shared countThung3 and countStar on lesson2. CatDo then shows the next star and hides the piece,
 * and the drop that makes countStar 9 also runs the closing sequence on level2Manager.
 */
using System.Collections;
using UnityEngine;

public class NhoLes2 : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject effect;
    public Lesson2 lesson2;
    /// <summary>
    /// Stays false until the piece reaches the target; once true, OnMouseDrag and MoveBack do
    /// nothing.
    /// </summary>
    private bool check;

    private void OnMouseDrag()
    {
        if (check == false)
        {
            // A depth of 20 gives the point 20 units in front of the main camera, so the piece
            // keeps that depth while dragged.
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
        // Only this piece reacts while it is held; MoveBack or CatDo turns the others' colliders
        // back on.
        for (var i = 0; i < lesson2.catdo.Length; i++)
            if (i != 8)
                lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = false;
    }

    private void OnMouseUp()
    {
        // Runs on every release; MoveBack itself checks whether the piece has already been scored.
        StartCoroutine(MoveBack());
    }

    IEnumerator MoveBack()
    {
        if (check == false)
        {
            SoundManager.Sound.actionSound.ItemMove();
            for (var i = 0; i < lesson2.catdo.Length; i++)
                if (i != 8)
                    lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = true;

            iTween.MoveTo(gameObject,
                iTween.Hash("position", lesson2.posBack[8].position, "time", 0.3f, "easetype",
                    iTween.EaseType.linear));
            // The collider stays off for the 0.3 s return, the same length as the tween, so the
            // piece can't be grabbed or triggered mid-flight.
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
            // The piece slides onto the target's position over 1 s while CatDo scales it to zero.
            iTween.MoveTo(gameObject, other.transform.position, 1f);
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
        // countThung3 has just been incremented, so the first scored piece fills star[0], the
        // second fills star[1], and so on.
        iTween.ScaleTo(lesson2.star[lesson2.countThung3 - 1].gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        var destroy = Instantiate(clickEffec, lesson2.star[lesson2.countThung3 - 1].transform.position,
            Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        for (var i = 0; i < lesson2.catdo.Length; i++)
            if (i != 8)
                lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled = true;

        yield return new WaitForSeconds(0.3f);
        Destroy(destroy);
        // Counts below 9 just hide the piece. The drop that read 9 runs the ending below and stays
        // active at zero scale. A count above 9 does neither.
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
            SoundManager.Sound.actionSound.ZoomIn();
            // The popup shrinks away now but is only deactivated at the end of the sequence.
            iTween.ScaleTo(lesson2.popup2.gameObject, Vector3.zero, 0.3f);
            lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            yield return new WaitForSeconds(4);
            lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
            SoundManager.Sound.actionSound.ItemMove();
            // objMove[4] bounces to posMove[3] over 1 s. The right-hand pointer is placed there
            // first and shown once the move finishes, then objMove[4] becomes clickable.
            iTween.MoveTo(lesson2.level2Manager.objMove[4].gameObject,
                iTween.Hash("position", lesson2.level2Manager.posMove[3].position, "time", 1, "easetype",
                    iTween.EaseType.easeOutBounce));
            lesson2.level2Manager.tayhuongdanphai.transform.position = lesson2.level2Manager.posMove[3].position;
            yield return new WaitForSeconds(1f);
            lesson2.level2Manager.tayhuongdanphai.SetActive(true);
            lesson2.level2Manager.objMove[4].GetComponent<BoxCollider2D>().enabled = true;
            yield return new WaitForSeconds(0.1f);
            lesson2.popup2.SetActive(false);
        }
    }
}
