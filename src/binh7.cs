/*
 * Drives a draggable bottle tied to index 6 of phathuoc.listThuoc and listLuaChon. While it is
 * held every other bottle's collider is off, and on release it slides back to pos[12] with
 * colliders restored except on slots already poured. If it touches a "chauphep" trigger while 6 is
 * one of phathuoc's three slots, PhaThuoc runs the pour: it sets the matching checkSlot flags,
 * raises the shared countCongThuc, sends the bottle to pos and points the guide at the next
 * unpoured slot. The pour that brings countCongThuc to 3 locks the bottles and enables muoi.
 */
using UnityEngine;
using System.Collections;

public class binh7 : MonoBehaviour {

    public Level1Manager level1Manager;
    public PhaThuoc phathuoc;
    public GameObject giotnuoc;
    /// <summary>
    /// check turns true when a pour starts, and from then on drag, mouse-down and MoveBack do
    /// nothing; nothing in this class sets it back to false.
    /// </summary>
    public bool check;
    public Transform pos;
    public GameObject clickEffec;

    void OnMouseDrag()
    {
        if (check == false)
        {
            // A z of 20 tells ScreenToWorldPoint to place the point 20 units in front of the
            // camera, so the bottle follows the cursor at that depth.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objectPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            this.transform.position = objectPosition;
        }

    }

    void OnMouseDown()
    {
        if (check == false)
        {
            SoundManager.Sound.actionSound.Click();
            SpriteRenderer sr = this.gameObject.GetComponent<SpriteRenderer>();
            // This lifts the bottle above the others while it is held. MoveBack, or the pour once
            // the bottle heads home, lowers it by one again.
            sr.sortingOrder = sr.sortingOrder + 1;
            // The guide appears at pos[3] only when 6 is in one of the three slots, so a bottle
            // outside the recipe gets no hint.
            if (phathuoc.slot1 == 6 || phathuoc.slot2 == 6
                || phathuoc.slot3 == 6)
            {
                level1Manager.tayhuongdan.SetActive(true);
                level1Manager.tayhuongdan.transform.position = phathuoc.pos[3].position;
            }
            Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
            // Entry 6 keeps its collider while every other entry is disabled, so nothing else can
            // be grabbed during the hold.
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
            {
                if (i != 6)
                {
                    phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
                }
            }
        }
    }

    void OnMouseUp()
    {
        // The guide is hidden on every release, even after a pour has already begun.
        phathuoc.level1Manager.tayhuongdan.SetActive(false);
        StartCoroutine(MoveBack());
    }

    IEnumerator MoveBack()
    {
        if (check == false)
        {
            SoundManager.Sound.actionSound.ItemMove();
            // The collider stays off during the 0.3 s return, so the bottle cannot be grabbed
            // mid-tween, until the loop below turns every collider back on.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", phathuoc.pos[12].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            this.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(0.3f);

            SpriteRenderer sr = this.gameObject.GetComponent<SpriteRenderer>();
            sr.sortingOrder = sr.sortingOrder - 1;

            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
            {
                phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
            }

            // After this 0.1 s pause the colliders of poured slots are switched off again. For
            // example, with slot1 poured, listThuoc[slot1] ends disabled and every other bottle
            // stays enabled.
            yield return new WaitForSeconds(0.1f);

            if (phathuoc.checkSlot1 == true)
            {
                phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
            }
            if (phathuoc.checkSlot2 == true)
            {
                phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
            }
            if (phathuoc.checkSlot3 == true)
            {
                phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
            }
        }                           
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // A touch starts a pour only when 6 is in a slot, so otherwise the bottle passes over
        // "chauphep" without effect.
        if (other.tag == "chauphep")
        {
            if (phathuoc.slot1 == 6 || phathuoc.slot2 == 6
                || phathuoc.slot3 == 6)
            {
                this.GetComponent<BoxCollider2D>().enabled = false;
                check = true;
                StartCoroutine(PhaThuoc());
            }
        }
    }

    IEnumerator PhaThuoc()
    {
        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
        {
            phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
        }

        // The move to pos[5] takes 0.5 s but the wait is 1 s, so the bottle is at rest before
        // listThuoc[6]'s Animator starts.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", phathuoc.pos[5].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        phathuoc.listThuoc[6].GetComponent<Animator>().enabled = true;

        // The three tests are independent, so if 6 sat in two slots, this one pour would set both
        // flags.
        if (phathuoc.slot1 == 6)
        {
            phathuoc.checkSlot1 = true;
        }

        if (phathuoc.slot2 == 6)
        {
            phathuoc.checkSlot2 = true;
        }

        if (phathuoc.slot3 == 6)
        {
            phathuoc.checkSlot3 = true;
        }

        // Three GiotNuoc sounds play one second apart while giotnuoc is shown. countCongThuc rises
        // only after the last one, 5 s after the pour began.
        yield return new WaitForSeconds(1);
        giotnuoc.SetActive(true);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        phathuoc.countCongThuc++;
        giotnuoc.SetActive(false);
        this.gameObject.GetComponent<Animator>().enabled = true;
        this.gameObject.GetComponent<Animator>().SetInteger("state", 1);
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
        this.gameObject.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        // The return home is not awaited, so the guide and collider changes below happen while the
        // bottle is still moving.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", pos.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // A pour sets check before the release, so MoveBack skips its lowering; it is done here.
        SpriteRenderer sr = this.gameObject.GetComponent<SpriteRenderer>();
        sr.sortingOrder = sr.sortingOrder - 1;
        // Each pour takes 0.5 from the alpha of listLuaChon[6], so an entry at alpha 1 drops to
        // 0.5.
        phathuoc.listLuaChon[6].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.5f);

        // The guide moves to the first unpoured slot in the order slot1, slot2, slot3. With slot1
        // and slot3 poured it points at listThuoc[slot2]. When all three flags are true, no branch
        // matches and the guide is left as it was.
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

        // As in MoveBack, every collider is switched on, and 0.2 s later those of poured slots are
        // switched off again.
        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
        {
            phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
        }

        yield return new WaitForSeconds(0.2f);
        if (phathuoc.checkSlot1 == true)
        {
            phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
        }
        if (phathuoc.checkSlot2 == true)
        {
            phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
        }
        if (phathuoc.checkSlot3 == true)
        {
            phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
        }
        // Only the pour that brings the shared countCongThuc to 3 takes this branch. Its 0.1 s
        // wait places the lock after the re-enabling above, so the bottles end disabled.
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
