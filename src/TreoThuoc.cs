/*
 * Finishes the mixing step when the prepared remedy is tapped. It restores the next and setting
 * objects and reverses the popup slide that PhaThuoc performs. MoveMenu waits 0.6 seconds for both
 * slides and then starts DeoThuoc. DeoThuoc moves the remedy to posHuongDan[9] and plays its
 * animation, then hides it along with muoi's nutchai and nuocchai. It also switches tienrang to
 * state 2 with a praise sound. After three seconds the effect is removed, khay[4] is enabled and
 * the hand points at posHuongDan[3].
 */
using UnityEngine;
using System.Collections;

public class TreoThuoc : MonoBehaviour {
	public Level1Manager level1Manager;
	public Muoi muoi;
	public GameObject tienrang;
	public PhaThuoc phathuoc;
	public GameObject binhthuoc;
	public GameObject clickEffec;
	public GameObject effect;
	public GameObject effect1;
	bool check = false;

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click();
		// Off at once so a second tap cannot start the sequence again.
		this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		level1Manager.next.SetActive(true);
		level1Manager.setting.SetActive(true);
		level1Manager.background.SetActive(false);
		Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
		// tienrang's animator is stopped here and re-enabled in DeoThuoc only after its state has
		// been set to 2.
		tienrang.GetComponent<Animator>().enabled = false;
		StartCoroutine(MoveMenu());
	}

	IEnumerator MoveMenu()
	{
		SoundManager.Sound.actionSound.ZoomIn();
		level1Manager.tayhuongdan.SetActive(false);
		iTween.MoveTo(level1Manager.objMove[5].gameObject, iTween.Hash("position",new Vector3(0f,9.3f),"time",0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(level1Manager.objMove[1].gameObject, iTween.Hash("position",new Vector3(1.71f,0f),"time",0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(DeoThuoc());
	}

	IEnumerator DeoThuoc()
	{
		effect.SetActive(false);
		// khay[5] is disabled here while khay[4] is enabled at the end, handing interaction on to
		// the next tray.
		level1Manager.khay[5].GetComponent<BoxCollider2D>().enabled = false;
		level1Manager.khay[5].GetComponent<Animator>().enabled = false;
		// The remedy's own collider stays off (the tap turned it off), so the sequence runs once.
		this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", level1Manager.posHuongDan[9].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		this.gameObject.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		muoi.nutchai.SetActive(false);
		muoi.nuocchai.SetActive(false);
		this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		SoundManager.Sound.actionSound.KhenLamDung();
		tienrang.GetComponent<Animator>().SetInteger("state", 2);
		tienrang.GetComponent<Animator>().enabled = true;
		var destroy = Instantiate(effect1, level1Manager.tienrang.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(3f);
		Destroy(destroy);
		level1Manager.khay[4].GetComponent<BoxCollider2D>().enabled = true;
		level1Manager.khay[4].GetComponent<Animator>().enabled = true;
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan[3].position;
		level1Manager.tayhuongdan.SetActive(true);
		// Setting state back to 0 after the three-second wait limits state 2 to the praise moment.
		tienrang.GetComponent<Animator>().SetInteger("state", 0);	
	}
}
