/*
 * Tapping the slot-0 item sets checkNo and, unless the scroll panel is dragging, runs a coroutine
 * that locks input, tweens no[0] onto nothay[0], leaves only that nothay entry active and returns
 * the item to panelPos[0].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class No0Lv7 : MonoBehaviour {
	private int countHop;
	private Level7Manager level7Manager;

	// Use this for initialization
	void Start () {
		level7Manager = FindObjectOfType<Level7Manager> ();
	}

	/// <summary>
	/// checkNo is set even when the release ends a scroll drag. Only the coroutine waits for
	/// dragging to be false.
	/// </summary>
	void OnMouseUp(){
		level7Manager.checkNo = true;
		countHop = 0;
		if (ScrollLv7.Scroll.dragging == false) {
			StartCoroutine (MoveBack ());
		}
	}
	IEnumerator MoveBack(){
		SoundManager.Sound.actionSound.Click ();
		ScrollLv7.Scroll.checkThay = true;
		// The iconHop and no colliders and the ScrollRect stay off for the 0.3 s sequence, so no
		// second tap or scroll can interrupt it.
		for(int i = 0; i < level7Manager.iconHop.Length; i++){
			level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		for(int i = 0; i < level7Manager.no.Length; i++){
			level7Manager.no[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = false;
		iTween.MoveTo (level7Manager.no[countHop].gameObject, iTween.Hash ("position", level7Manager.nothay [countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo (level7Manager.no[countHop].gameObject, iTween.Hash ("scale", new Vector3(2, 2, 2), "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
		yield return new WaitForSeconds (0.2f);
		SoundManager.Sound.actionSound.SuccessAction ();
		Destroy (Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
		// This loop walks indexes 0 to 4, so nothay needs at least five entries. Only
		// nothay[countHop] remains active.
		for(int i = 0; i < 5; i++){
			level7Manager.nothay [countHop].SetActive (true);
			if (i != countHop) {
				level7Manager.nothay [i].SetActive (false);
			}
		}
		level7Manager.no [countHop].GetComponent<Image> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		for (int i = 0; i < level7Manager.no.Length; i++) {
			level7Manager.no [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		for (int i = 0; i < level7Manager.iconHop.Length; i++) {
			level7Manager.iconHop [i].GetComponent<BoxCollider2D>().enabled = true;
		}
		ScrollLv7.Scroll.checkThay = false;
		// The image is shown again in the same frame that the item snaps back to
		// panelPos[countHop] at scale 0.8, so it never appears at the tweened spot.
		level7Manager.no [countHop].GetComponent<Image> ().enabled = true;

		level7Manager.no[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
		level7Manager.no[countHop].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = true;
	}
}
