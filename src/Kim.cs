/*
 * Drag-and-drop item for the level 1 packing task, sharing Balo state with the Kem and TuiRang
 * items. Pressing raises its draw order, hides tayhuongdan and leaves only slot 0 interactive.
 * Dragging follows the mouse until the item is placed, and a release without placement tweens it
 * back to pos[0]. Touching an "xeptui" trigger counts a placement in balo.countXepDo, hides the
 * item and shows datdo[0]. The placement that brings the count to 5 runs the level-complete
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kim : MonoBehaviour
{
    public GameObject clickEffec;

    public GameObject effect;

    public GameObject effect1;

    public Balo balo;

    public GameObject baloPos;

    /// <summary>
    /// Becomes true on placement, which stops further dragging and the move-back on release.
    /// </summary>
    private bool check;

    private Level1Manager level1Manager;

    private void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
    }

    private void OnMouseDrag()
    {
        if (!check)
        {
            // The z value is the distance in front of the camera that ScreenToWorldPoint projects
            // to.
            Vector3 p = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 position = Camera.main.ScreenToWorldPoint(p);
            transform.position = position;
        }
    }

    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();

        SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        // Raised by 10 so the item draws above the others while held; MoveBack subtracts the same
        // 10.
        spriteRenderer.sortingOrder = spriteRenderer.sortingOrder + 10;

        balo.level1Manager.tayhuongdan.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);

        // Every chondo collider except index 0 is disabled, so no other item can be grabbed while
        // this one is held.
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            if (i != 0)
            {
                balo.chondo[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        balo.datdo[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            StartCoroutine(MoveBack());
        }
    }

    private IEnumerator MoveBack()
    {
        // Both colliders are turned off so the item can't be grabbed or placed during the
        // one-second tween, and the wait below matches that tween.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", balo.pos[0].position,
                                                "time", 1,
                                                "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);

        SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.sortingOrder = spriteRenderer.sortingOrder - 10;

        // Restores every chondo collider, index 0 included.
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            balo.chondo[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xeptui")
        {
            check = true;
            // Counted before XepDo starts, so its test for 5 includes this placement.
            balo.countXepDo++;
            StartCoroutine(XepDo());
        }
    }

    private IEnumerator XepDo()
    {
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(effect, gameObject.transform.position, Quaternion.identity), 0.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[0].GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[0].GetComponent<SpriteRenderer>().enabled = true;
        // Index 0 is skipped because this item is now placed; the other items become pickable
        // again.
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            if (i != 0)
            {
                balo.chondo[i].GetComponent<BoxCollider2D>().enabled = true;
            }
        }

        // Only the placement that takes the count to 5 enters here. About 9.3 seconds (1 + 0.3 + 4
        // + 4) pass before FinishDone starts.
        if (balo.countXepDo == 5)
        {
            yield return new WaitForSeconds(1f);
            effect1.SetActive(true);
            // GetInt returns 0 for a missing key, so "level2" is set only when "level1" was saved
            // as 1.
            if (PlayerPrefs.GetInt("level1") == 1)
            {
                PlayerPrefs.SetInt("level2", 2);
            }
            balo.level1Manager.objMove[6].GetComponent<Animator>().SetInteger("state", 1);
            level1Manager.background.SetActive(false);
            level1Manager.setting.SetActive(true);
            level1Manager.next.SetActive(true);

            yield return new WaitForSeconds(0.3f);
            balo.level1Manager.objMove[4].GetComponent<Animator>().enabled = true;
            balo.level1Manager.objMove[4].GetComponent<BoxCollider2D>().enabled = true;
            balo.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            balo.level1Manager.checkDone = true;
            baloPos.SetActive(true);
            Instantiate(effect, baloPos.transform.position, Quaternion.identity);

            yield return new WaitForSeconds(4f);

            // Reverses the earlier UI swap after the 4-second celebration.
            balo.level1Manager.setting.SetActive(false);
            balo.level1Manager.next.SetActive(false);
            balo.level1Manager.background.SetActive(true);

            StartCoroutine(CheckList.StickList.Stick());

            yield return new WaitForSeconds(4f);

            StartCoroutine(FinishLevel.Finish.FinishDone());
        }
    }
}
