/*
 * Lets the player drag the bottle at index 1 of phathuoc.listThuoc and pour it into a "chauphep"
 * target when 1 is one of phathuoc's three required slots. Pressing raises the bottle, may show
 * the hint and locks every other bottle. Releasing without a pour tweens it to phathuoc.pos[7] and
 * unlocks the bottles whose slots are not yet marked. A pour sets check, marks each slot holding
 * 1, increments the shared countCongThuc, moves the hint to the next unmarked slot's bottle, and
 * on the third pour locks all bottles and enables phathuoc.muoi.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class binh2 : MonoBehaviour {
    public Level1Manager level1Manager;

    public PhaThuoc phathuoc;
	/// <summary>
	/// Drip object, active only while the three drip sounds play.
	/// </summary>
	public GameObject giotnuoc;
	/// <summary>
	/// Becomes true on the pour and is not cleared in this class; from then on drag and press are
	/// ignored and MoveBack only hides the hint.
	/// </summary>
	public bool check;
	/// <summary>
	/// Return point after a pour; a plain release uses phathuoc.pos[7].
	/// </summary>
	public Transform pos;
	public GameObject clickEffec;

	void OnMouseDrag()
	{
		if (!check)
		{
			// A depth of 20 places the converted point 20 units in front of the main camera, under
			// the cursor.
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

            SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
			// Draws the held bottle above the others; MoveBack, or the pour once the bottle heads
			// home, subtracts the same 1.
			sp.sortingOrder = sp.sortingOrder + 1;

            // The hint goes to phathuoc.pos[3] only when some slot holds index 1.
            if (phathuoc.slot1 == 1 || phathuoc.slot2 == 1 || phathuoc.slot3 == 1)
            {
                level1Manager.tayhuongdan.SetActive(true);
                level1Manager.tayhuongdan.transform.position = phathuoc.pos[3].position;
            }


            // The click effect removes itself 0.5 seconds after it is spawned.
            Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
            // While this bottle is held, every other listThuoc entry loses its collider.
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
			{
				if (i != 1)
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
            iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[7].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			// Keeps the bottle from being pressed again while it tweens back for 0.3 seconds.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			yield return new WaitForSeconds(0.3f);
			SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
			sp.sortingOrder = sp.sortingOrder - 1;
			// Unlocks all bottles, then after 0.1 seconds locks again each one whose slot is
			// marked.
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
		if (other.tag == "chauphep")
		{
			// Without a slot holding 1, contact with the target does nothing and the drag
			// continues.
			if (phathuoc.slot1 == 1 || phathuoc.slot2 == 1 || phathuoc.slot3 == 1)
			{
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				// Setting check before the coroutine starts stops further dragging and makes the
				// later release skip the return tween.
				check = true;
				StartCoroutine(PhaThuoc());
			}




		}
	}
	IEnumerator PhaThuoc()
	{

		// Every bottle is locked for the length of the pour.
		for (int i = 0; i < phathuoc.listThuoc.Length; i++)
		{
			phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[5].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		// The listThuoc entry for index 1 starts animating; this bottle's own Animator only starts
		// after the drips.
		phathuoc.listThuoc[1].GetComponent<Animator>().enabled = true;
		// A slot holding 1 twice is marked twice by this one pour.
		if (phathuoc.slot1 == 1)
			phathuoc.checkSlot1 = true;
		if (phathuoc.slot2 == 1)
			phathuoc.checkSlot2 = true;
		if (phathuoc.slot3 == 1)
			phathuoc.checkSlot3 = true;
		yield return new WaitForSeconds(1);
		giotnuoc.SetActive(true);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        // One increment per pour, whatever the number of slots marked.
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

        // Subtracts 0.5 from the alpha of choice sprite 1; an alpha of 1 becomes 0.5.
        phathuoc.listLuaChon[1].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.5f);
        // Sends the hint to the lowest-numbered slot still unmarked. Example: slot1 = 1, slot2 =
        // 2, slot3 = 0 marks checkSlot1 alone, so the hint goes to listThuoc[slot2], which is
        // listThuoc[2]. Once all three are marked, no branch runs.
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
        // All bottles, including index 1, are unlocked here; the checks below lock the marked ones
        // 0.2 seconds later.
        for (int i = 0; i < phathuoc.listThuoc.Length; i++)
		{
			phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
		}
		yield return new WaitForSeconds(0.2f);
		if (phathuoc.checkSlot1)
			phathuoc.listThuoc[phathuoc.slot1].GetComponent<BoxCollider2D>().enabled = false;
		if (phathuoc.checkSlot2)
			phathuoc.listThuoc[phathuoc.slot2].GetComponent<BoxCollider2D>().enabled = false;
		if (phathuoc.checkSlot3)
			phathuoc.listThuoc[phathuoc.slot3].GetComponent<BoxCollider2D>().enabled = false;
		// The third pour ends bottle input, parks the hint at phathuoc.pos[4] and enables
		// phathuoc.muoi's collider.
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
