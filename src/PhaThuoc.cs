/*
 * Opens a mixing popup on tap. It picks three distinct random entries and places their listLuaChon
 * objects at pos[0] to pos[2], then slides objMove[1] to the centre and objMove[5] into view. The
 * guide hand is then pointed at the first picked entry, and binhthuoc is shown at pos[16]. The
 * listThuoc and exit colliders are turned on only after the slides finish, so taps cannot land
 * mid-animation.
 */
using UnityEngine;
using System.Collections;

public class PhaThuoc : MonoBehaviour {
	public Level1Manager level1Manager;
	public GameObject clickEffec;
	public GameObject[] listThuoc;
	public GameObject[] listLuaChon;
	public Transform[] pos;
	public GameObject muoi;
	public GameObject binhthuoc;
	public int slot1;
	public int slot2;
	public int slot3;
	public bool checkSlot1;
	public bool checkSlot2;
	public bool checkSlot3;
	public int countCongThuc;
	public GameObject exit;

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click();
		level1Manager.next.SetActive(false);
		level1Manager.setting.SetActive(false);
		level1Manager.background.SetActive(true);

		Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
		// Slots are chosen before the coroutine starts because MovePopup reads slot1 to place the
		// guide hand.
		RandomThuoc();
		StartCoroutine(MovePopup());
	}

	IEnumerator MovePopup()
	{
		yield return new WaitForSeconds(0.1f);
		SoundManager.Sound.actionSound.ZoomOut();
		exit.GetComponent<BoxCollider2D>().enabled = false;
		level1Manager.tayhuongdan.SetActive(false);
		iTween.MoveTo(level1Manager.objMove[1].gameObject, iTween.Hash("position", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(level1Manager.objMove[5].gameObject, iTween.Hash("position", new Vector3(0f, -0.86f), "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		level1Manager.tayhuongdan.SetActive(true);
		level1Manager.tayhuongdan.transform.position = listThuoc[slot1].transform.position;
		yield return new WaitForSeconds(1f);
		binhthuoc.transform.position = pos[16].position;
		binhthuoc.SetActive(true);
		for (int i = 0; i < listThuoc.Length; i++) {
			listThuoc[i].GetComponent<BoxCollider2D>().enabled = true;
		}
		exit.GetComponent<BoxCollider2D>().enabled = true;

	}

	void RandomThuoc()
	{
		while(true)
		{
			// Integer Random.Range excludes its upper bound, so with six entries each slot falls
			// in 0 to 4. listThuoc needs at least four entries, or no three distinct values exist
			// and this loop never ends.
			slot1 = Random.Range(0, listThuoc.Length - 1);
			slot2 = Random.Range(0, listThuoc.Length - 1);
			slot3 = Random.Range(0, listThuoc.Length - 1);
			if(slot2 != slot1 && slot1 != slot3 && slot2 != slot3)
			{
				listLuaChon[slot1].transform.position = pos[0].position;
				listLuaChon[slot2].transform.position = pos[1].position;
				listLuaChon[slot3].transform.position = pos[2].position;
				break;
			}
		}
	}
}
