/*
 * Makes this object a draggable bottle that treats index 4 of phathuoc.listThuoc and listLuaChon
 * as its own. A press raises its sprite and turns off the other bottles' colliders, and dragging
 * keeps it under the pointer. A release starts MoveBack, which tweens it to phathuoc.pos[10].
 * Touching an object tagged chauphep while 4 is in one of phathuoc's three slots starts PhaThuoc,
 * a timed pour that sets the matching checkSlot flags, raises countCongThuc and sends the bottle
 * to pos. The check flag, set as the pour starts, then locks the bottle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class binh5 : MonoBehaviour {
    public Level1Manager level1Manager;
    public PhaThuoc phathuoc;
    public GameObject giotnuoc;
    /// <summary>
    /// Set only when a pour starts and never cleared here; while true, drag, the press handling and
    /// MoveBack's return are all skipped.
    /// </summary>
    public bool check;
    public Transform pos;
    public GameObject clickEffec;

    void OnMouseDrag()
    {
        if (!check)
        {
            // ScreenToWorldPoint takes z as the distance from the camera, so the bottle follows
            // the pointer 20 units in front of it.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objectPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = objectPosition;
        }
    }

    void OnMouseDown()
    {
        if (!check)
        {
            SoundManager.Sound.actionSound.Click();
            SpriteRenderer _sprite = gameObject.GetComponent<SpriteRenderer>();
            // Raised one layer so the held bottle draws over the others. MoveBack, or the pour once
            // the bottle heads home, lowers it again, so the steps must stay paired.
            _sprite.sortingOrder = _sprite.sortingOrder + 1;
            // If 4 is any of the slots, tayhuongdan is shown at phathuoc.pos[3]; otherwise it is
            // left untouched.
            if (phathuoc.slot1 == 4 || phathuoc.slot2 == 4 || phathuoc.slot3 == 4)
            {
                level1Manager.tayhuongdan.SetActive(true);
                level1Manager.tayhuongdan.transform.position = phathuoc.pos[3].position;
            }
            Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
            // Every bottle except index 4 loses its collider, so no other bottle can be grabbed
            // while this one is held.
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
            {
                if (i != 4)
                {
                    phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
                }
            }
        }
    }

    void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }

    IEnumerator MoveBack()
    {
        // Runs before the check test, so a release during a pour also hides the hint until
        // PhaThuoc shows it again.
        phathuoc.level1Manager.tayhuongdan.SetActive(false);
        if (!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[10].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            // The bottle's own collider goes off as the 0.3 second tween starts, so it cannot be
            // grabbed mid-flight.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(0.3f);
            SpriteRenderer _sprite = gameObject.GetComponent<SpriteRenderer>();
            _sprite.sortingOrder = _sprite.sortingOrder - 1;
            // All colliders come back, then 0.1 seconds later those of finished slots go off
            // again. Example: slot2 = 4 with checkSlot2 true leaves listThuoc[4] unclickable.
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
            {
                phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            yield return new WaitForSeconds(0.1f);
            if (phathuoc.checkSlot1)
            {
                phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
            }
            if (phathuoc.checkSlot2)
            {
                phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
            }
            if (phathuoc.checkSlot3)
            {
                phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Ignored unless the tag is chauphep and 4 is in a slot; a bottle that is not called for
        // just returns on release.
        if (other.tag == "chauphep")
        {
            if (phathuoc.slot1 == 4 || phathuoc.slot2 == 4 || phathuoc.slot3 == 4)
            {
                // Collider off and check set before the coroutine starts, so no second trigger or
                // drag can begin another pour.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                check = true;
                StartCoroutine(PhaThuoc());
            }
        }
    }

    /// <summary>
    /// Takes about 6.1 seconds before the bottle heads home: waits of 1, 1, 1, 1, 1, 1 and 0.1
    /// seconds around the tween, drips and animation.
    /// </summary>
    IEnumerator PhaThuoc()
    {
        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
        {
            phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[5].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        phathuoc.listThuoc[4].GetComponent<Animator>().enabled = true;
        // Every slot holding 4 is flagged, so duplicate slots are all completed by one pour.
        if (phathuoc.slot1 == 4)
        {
            phathuoc.checkSlot1 = true;
        }
        if (phathuoc.slot2 == 4)
        {
            phathuoc.checkSlot2 = true;
        }
        if (phathuoc.slot3 == 4)
        {
            phathuoc.checkSlot3 = true;
        }

        yield return new WaitForSeconds(1f);
        giotnuoc.SetActive(true);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1f);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1f);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1f);
        // One per finished pour; the block at the end acts when it reaches 3.
        phathuoc.countCongThuc++;
        giotnuoc.SetActive(false);
        gameObject.GetComponent<Animator>().enabled = true;

        gameObject.GetComponent<Animator>().SetInteger("state", 1);

        yield return new WaitForSeconds(1f);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        gameObject.GetComponent<Animator>().enabled = false;

        yield return new WaitForSeconds(0.1f);

        iTween.MoveTo(gameObject, iTween.Hash("position", pos.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // A pour sets check before the release, so MoveBack skips its lowering; it is done here.
        SpriteRenderer _sprite = gameObject.GetComponent<SpriteRenderer>();
        _sprite.sortingOrder = _sprite.sortingOrder - 1;
        // Alpha of listLuaChon[4] drops by 0.5 per pour, for example from 1 to 0.5.
        phathuoc.listLuaChon[4].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.5f);



        // Points tayhuongdan at the bottle of the first slot, in order slot1, slot2, slot3, whose
        // checkSlot is still false; with only checkSlot2 true it goes to listThuoc[slot1]. With
        // all three true no branch matches.
        if (phathuoc.checkSlot1 == true && phathuoc.checkSlot2 == false && phathuoc.checkSlot3 == false)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot2].transform.position;
        }
        else if (phathuoc.checkSlot1 == true && phathuoc.checkSlot2 == true && phathuoc.checkSlot3 == false)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot3].transform.position;
        }
        else if (phathuoc.checkSlot1 == true && phathuoc.checkSlot2 == false && phathuoc.checkSlot3 == true)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot2].transform.position;
        }
        else if (phathuoc.checkSlot2 == true && phathuoc.checkSlot1 == false && phathuoc.checkSlot3 == false)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot1].transform.position;
        }
        else if (phathuoc.checkSlot2 == true && phathuoc.checkSlot1 == false && phathuoc.checkSlot3 == true)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot1].transform.position;
        }
        else if (phathuoc.checkSlot3 == true && phathuoc.checkSlot1 == false && phathuoc.checkSlot2 == false)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot1].transform.position;
        }
        else if (phathuoc.checkSlot3 == true && phathuoc.checkSlot1 == true && phathuoc.checkSlot2 == false)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot2].transform.position;
        }



        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
        {
            phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.2f);
        if (phathuoc.checkSlot1)
        {
            phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
        }
        if (phathuoc.checkSlot2)
        {
            phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
        }
        if (phathuoc.checkSlot3)
        {
            phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
        }

        // After the third pour every bottle collider goes off again, tayhuongdan moves to
        // phathuoc.pos[4] and muoi's collider is enabled, so muoi is the only one of these left
        // clickable.
        if (phathuoc.countCongThuc == 3)
        {
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
            {
                phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
            }
            level1Manager.tayhuongdan.transform.position = phathuoc.pos[4].position;
            level1Manager.tayhuongdan.SetActive(true);
            phathuoc.muoi.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
}
