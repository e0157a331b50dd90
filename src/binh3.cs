/*
 * Lets the player drag the bottle at index 2 of phathuoc.listThuoc and pour it into an object
 * tagged "chauphep" when 2 is one of phathuoc's three required slots. A press raises it, may show
 * the hint and locks the other bottles. A release without a pour tweens it to phathuoc.pos[8],
 * unlocks everything, then relocks bottles whose slots are marked. Reaching the target sets check
 * and runs PhaThuoc, which marks slots, counts the pour in countCongThuc, moves the hint on and,
 * after three pours, enables phathuoc.muoi.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class binh3 : MonoBehaviour {

    public Level1Manager level1Manager;

    public PhaThuoc phathuoc;
	/// <summary>
	/// Drip object, visible only during the three drip sounds.
	/// </summary>
	public GameObject giotnuoc;
	/// <summary>
	/// Destination after a pour; a plain release tweens to phathuoc.pos[8] instead.
	/// </summary>
	public Transform pos;
	/// <summary>
	/// Latched by a pour and not cleared here; it disables dragging and pressing and cuts MoveBack
	/// down to hiding the hint.
	/// </summary>
	public bool check;
	public GameObject clickEffec;

	void OnMouseDrag()
	{
		if (!check)
		{
			// Converts the cursor to a world point 20 units in front of the main camera.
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
			// One layer up while held; MoveBack, or the pour once the bottle heads home, takes it
			// back down.
			sp.sortingOrder = sp.sortingOrder + 1;

            // The hint moves to phathuoc.pos[3] only if a slot holds index 2.
            if (phathuoc.slot1 == 2 || phathuoc.slot2 == 2 || phathuoc.slot3 == 2)
            {
                level1Manager.tayhuongdan.SetActive(true);
                level1Manager.tayhuongdan.transform.position = phathuoc.pos[3].position;
            }


            // The click effect is destroyed 0.5 seconds after it appears.
            Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
            // Only index 2 keeps its collider while this bottle is held.
            for (int i = 0; i < phathuoc.listThuoc.Length; i++)
			{
				if (i != 2)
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
            iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[8].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			// Blocks a fresh press during the 0.3-second return; the loop below enables the
			// collider again.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			yield return new WaitForSeconds(0.3f);
			SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
			sp.sortingOrder = sp.sortingOrder - 1;
			// Unlocks all bottles, then 0.1 seconds later locks again those already poured.
			// Example: checkSlot3 true with slot3 = 0 locks listThuoc[0].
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
			// If no slot holds 2, touching the target has no effect.
			if (phathuoc.slot1 == 2 || phathuoc.slot2 == 2 || phathuoc.slot3 == 2)
			{
				// The collider is turned off and check set before the coroutine starts, so only
				// one pour can start.
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				check = true;
				StartCoroutine(PhaThuoc());
			}




		}
	}
	IEnumerator PhaThuoc()
	{

		// This bottle and all others stay locked until the pour finishes.
		for (int i = 0; i < phathuoc.listThuoc.Length; i++)
		{
			phathuoc.listThuoc[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		iTween.MoveTo(gameObject, iTween.Hash("position", phathuoc.pos[5].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		// Starts the Animator on listThuoc[2]; this bottle's own Animator runs later.
		phathuoc.listThuoc[2].GetComponent<Animator>().enabled = true;
		// Every slot equal to 2 is marked by this single pour.
		if (phathuoc.slot1 == 2)
			phathuoc.checkSlot1 = true;
		if (phathuoc.slot2 == 2)
			phathuoc.checkSlot2 = true;
		if (phathuoc.slot3 == 2)
			phathuoc.checkSlot3 = true;
		yield return new WaitForSeconds(1);
		giotnuoc.SetActive(true);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.GiotNuoc();
        yield return new WaitForSeconds(1);
        // Counts this pour once, whatever the number of slots it marked.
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

        // Halves an alpha of 1 on choice sprite 2; Color subtraction works per channel.
        phathuoc.listLuaChon[2].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.5f);
        // Points the hint at the first unmarked slot in slot1, slot2, slot3 order. Example: slot1
        // = 1, slot2 = 0, slot3 = 2 marks only checkSlot3, so the hint goes to listThuoc[slot1],
        // which is listThuoc[1]. When all three are marked, the hint stays hidden.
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
        // Unlocks every bottle; after 0.2 seconds the marked ones are locked again.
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
		// At a count of 3 all bottles are locked, the hint moves to phathuoc.pos[4] and
		// phathuoc.muoi becomes clickable.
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
