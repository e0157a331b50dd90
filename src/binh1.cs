/*
 * Lets the player drag one bottle, index 0 of phathuoc.listThuoc, and pour it into an object
 * tagged "chauphep" when 0 is one of phathuoc's three required slots. A press raises the bottle,
 * may show the hand hint and locks the other bottles' colliders. A release without a pour tweens
 * it to phathuoc.pos[6] and unlocks every bottle whose slot is not yet marked. Touching the target
 * sets check, which stops dragging, and runs PhaThuoc. PhaThuoc marks the matching checkSlot
 * flags, bumps the shared countCongThuc, moves the hint to the next unmarked slot and, on the
 * third pour, makes phathuoc.muoi clickable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class binh1 : MonoBehaviour {

    public Level1Manager level1Manager;

    public PhaThuoc phathuoc;
    /// <summary>
    /// Drip object, shown only while the three drip sounds of a pour play.
    /// </summary>
    public GameObject giotnuoc;
    /// <summary>
    /// Set once this bottle is poured. Nothing in this class clears it, so afterward drag and press
    /// do nothing and MoveBack only hides the hint.
    /// </summary>
    public bool check;
    /// <summary>
    /// Where the bottle tweens after a pour; a plain release sends it to phathuoc.pos[6] instead.
    /// </summary>
    public Transform pos;
    public GameObject clickEffec;
    bool giot;


    void OnMouseDrag()
    {
        if (!check)
        {
            // Screen x and y with a depth of 20, so ScreenToWorldPoint gives the point under the
            // cursor 20 units in front of the main camera.
            Vector3 spos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20.0f);
            Vector3 newpos = Camera.main.ScreenToWorldPoint(spos);
            transform.position = newpos;

        }
        
    }

    void OnMouseDown()
    {
        if (!check)
        {
            SoundManager.Sound.actionSound.Click();

            SpriteRenderer sp= gameObject.GetComponent<SpriteRenderer>();
            // Raises the held bottle one layer so it draws above the rest; MoveBack, or the pour
            // once the bottle heads home, lowers it again.
            sp.sortingOrder = sp.sortingOrder + 1;

            // The hint appears at phathuoc.pos[3] only when index 0 is one of the three slots;
            // each slot holds an index into listThuoc.
            if(phathuoc.slot1==0|| phathuoc.slot2 == 0 || phathuoc.slot3 == 0)
            {
                level1Manager.tayhuongdan.SetActive(true);
                level1Manager.tayhuongdan.transform.position = phathuoc.pos[3].position;
            }


            // Spawns the click effect and schedules its destruction 0.5 seconds later in one
            // statement.
            Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
            // Only index 0 stays clickable while this bottle is held, so no other bottle can be
            // grabbed mid-drag.
            for(int i=0;i< phathuoc.listThuoc.Length; i++)
            {
                if (i!=0)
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
        // Runs on every release, so the hint is hidden even after a pour has set check.
        phathuoc.level1Manager.tayhuongdan.SetActive(false);
        if (!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[6].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            // With its own collider off during the 0.3-second return, a new press cannot start;
            // the loop below enables it again.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(0.3f);
            SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
            sp.sortingOrder = sp.sortingOrder - 1;
            // Every bottle is unlocked first, then 0.1 seconds later each bottle whose slot is
            // marked is locked again. Example: slot1 = 2 with checkSlot1 true leaves listThuoc[2]
            // unclickable.
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
            {
                phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            yield return new WaitForSeconds(0.1f);
            if (phathuoc.checkSlot1)
                phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
            if (phathuoc.checkSlot2)
                phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
            if (phathuoc.checkSlot3)
                phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag== "chauphep")
        {
            // Pours only if 0 is a required slot; otherwise the bottle keeps following the cursor
            // and goes back on release.
            if(phathuoc.slot1==0|| phathuoc.slot2 == 0|| phathuoc.slot3 == 0)
            {
                // The collider is disabled and check set before the coroutine starts, so a second
                // contact with the target cannot start another PhaThuoc.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                check = true;
                StartCoroutine(PhaThuoc());
            }
            
            
           

        }
    }
    IEnumerator PhaThuoc()
    {
        
        // Every bottle, this one included, stays locked for the whole pour.
        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
        {
            phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[5].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        // Starts the Animator on listThuoc[0]; this bottle's own Animator is started separately
        // after the drips.
        phathuoc.listThuoc[0].GetComponent<Animator>().enabled = true;
        // Each slot holding 0 is marked, so if two slots hold 0, one pour satisfies both.
        if (phathuoc.slot1 == 0)
            phathuoc.checkSlot1 = true;
        if (phathuoc.slot2 == 0)
            phathuoc.checkSlot2 = true;
        if (phathuoc.slot3 == 0)
            phathuoc.checkSlot3 = true;
        yield return new WaitForSeconds(1);
        giotnuoc.SetActive(true);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        // Rises by one per pour, however many slots that pour marked.
        phathuoc.countCongThuc++;
        giotnuoc.SetActive(false);
        gameObject.GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<Animator>().SetInteger("state", 1);
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        gameObject.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(gameObject, iTween.Hash("position", pos.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // A pour sets check before the release, so MoveBack skips its lowering; it is done here.
        SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder - 1;
        

        // Fades the matching choice sprite. Color subtraction works per channel, so an alpha of 1
        // becomes 0.5.
        phathuoc.listLuaChon[0].GetComponent<SpriteRenderer>().color-= new Color(0, 0, 0, 0.5f);
        // Moves the hint to the bottle of the lowest-numbered unmarked slot. Example: slot1 = 2,
        // slot2 = 0, slot3 = 1 marks only checkSlot2, so the hint goes to listThuoc[slot1], which
        // is listThuoc[2]. With all three marked no branch matches and the hint stays hidden.
        if (phathuoc.checkSlot1 && !phathuoc.checkSlot2 && !phathuoc.checkSlot3)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot2].transform.position;
        }
        else if (phathuoc.checkSlot1 && phathuoc.checkSlot2 && !phathuoc.checkSlot3)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot3].transform.position;
        }
        else if (phathuoc.checkSlot1 && !phathuoc.checkSlot2 && phathuoc.checkSlot3)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot2].transform.position;
        }
        else if (phathuoc.checkSlot2 && !phathuoc.checkSlot1 && !phathuoc.checkSlot3)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot1].transform.position;
        }
        else if (phathuoc.checkSlot2 && !phathuoc.checkSlot1 && phathuoc.checkSlot3)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot1].transform.position;
        }
        else if (phathuoc.checkSlot3 && !phathuoc.checkSlot1 && !phathuoc.checkSlot2)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot1].transform.position;
        }
        else if (phathuoc.checkSlot3 && phathuoc.checkSlot1 && !phathuoc.checkSlot2)
        {
            level1Manager.tayhuongdan.SetActive(true);
            level1Manager.tayhuongdan.transform.position = phathuoc.listThuoc[phathuoc.slot2].transform.position;
        }
        // Index 0 is left disabled here while the other bottles are unlocked; the checks after the
        // 0.2-second wait then lock any marked slot again.
        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
        {
            if (i != 0)
            {
                phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        yield return new WaitForSeconds(0.2f);
        if (phathuoc.checkSlot1)
            phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
        if (phathuoc.checkSlot2)
            phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
        if (phathuoc.checkSlot3)
            phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
        // After the third pour every bottle is locked, the hint moves to phathuoc.pos[4] and
        // phathuoc.muoi's collider is enabled.
        if (phathuoc.countCongThuc==3)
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
