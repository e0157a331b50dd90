/*
 * Lets the player drag this sprite with the mouse into the drop area held in balo.datdo[2].
 * Pressing raises its draw order, locks the other balo.chondo colliders and opens the drop
 * collider. Releasing without a hit tweens it back to balo.pos[2]. A trigger with tag "xeptui"
 * marks it placed, bumps the counter kept on balo and runs XepDo, which swaps this sprite for the
 * datdo[2] one. The placement that brings the counter to 5 also runs a timed finish sequence that
 * ends in Finish.FinishDone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static FinishLevel;
using UnityEngine;

public class CuonGiay : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject effect;
    public GameObject effect1;
    public Balo balo;
    public GameObject baloPos;
    /// <summary>
    /// Set by the "xeptui" trigger and never cleared. After that, dragging no longer moves the
    /// object and release no longer sends it back.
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
            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20.0f);

            var objPosition = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPosition;
        }
    }

    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        SpriteRenderer tem = gameObject.GetComponent<SpriteRenderer>();
        // Raised by 10 so the held sprite draws above its neighbours. MoveBack takes the 10 off
        // again.
        tem.sortingOrder = tem.sortingOrder + 10;
        balo.level1Manager.tayhuongdan.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Every chondo entry except index 2 loses its collider, so the others cannot be clicked
        // while this one is held.
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            if (i != 2)
            {
                balo.chondo[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        balo.datdo[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    void OnMouseUp()
    {
        // Skipped once the trigger has set check during the drag, so a placed item stays where it
        // is.
        if (!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[2].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", balo.pos[2].position,
            "time", 1,
            "easetype", iTween.EaseType.linear
        ));
        // The wait matches the one-second tween, so the draw order and the chondo colliders come
        // back only after the item has arrived.
        yield return new WaitForSeconds(1f);
        SpriteRenderer tem = gameObject.GetComponent<SpriteRenderer>();
        tem.sortingOrder = tem.sortingOrder - 10;
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            balo.chondo[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag=="xeptui")
        {
            check = true;
            // The counter lives on balo, and Hop increments the same field.
            balo.countXepDo++;
            StartCoroutine(XepDo());
        }
    }

    IEnumerator XepDo()
    {
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(effect, gameObject.transform.position, Quaternion.identity), 0.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[2].GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[2].GetComponent<SpriteRenderer>().enabled = true;
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            if (i!=2)
            {
                balo.chondo[i].GetComponent<BoxCollider2D>().enabled = true;
            }
        }

        // Only the placement that makes the count exactly 5 runs the finish. For example, after
        // four earlier placements, this one moves the count from 4 to 5.
        if (balo.countXepDo==5)
        {
            yield return new WaitForSeconds(1);
            effect1.SetActive(true);

            // GetInt returns 0 for a missing key, so "level2" is written only when "level1"
            // already holds 1.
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
            balo.level1Manager.setting.SetActive(false);
            balo.level1Manager.next.SetActive(false);
            balo.level1Manager.background.SetActive(true);
            StartCoroutine(CheckList.StickList.Stick());
            yield return new WaitForSeconds(4f);
            StartCoroutine(Finish.FinishDone());
        }
    }
}
