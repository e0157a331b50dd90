/*
 * Tapping the slot-2 item sets checkNo and, if the scroll panel is not dragging, starts a
 * coroutine that freezes input, tweens no[2] to nothay[2] at double scale, leaves only that nothay
 * entry active and returns the item to panelPos[2].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class No2Lv7 : MonoBehaviour {
	private int countHop;
	private Level7Manager level7Manager;

	// Use this for initialization
	void Start () {
		level7Manager = FindObjectOfType<Level7Manager> ();
	}

	/// <summary>
	/// Unity calls this on release over the collider. checkNo changes even during a drag, but
	/// MoveBack runs only when dragging is false.
	/// </summary>
	void OnMouseUp(){
		level7Manager.checkNo = true;
		countHop = 2;
		if (ScrollLv7.Scroll.dragging == false) {
			StartCoroutine (MoveBack ());
		}
	}
	IEnumerator MoveBack(){
		SoundManager.Sound.actionSound.Click ();
		ScrollLv7.Scroll.checkThay = true;
		// The iconHop and no colliders and the ScrollRect are off for the 0.3 s run, so
		// overlapping taps or scrolls cannot start.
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
		// The fixed bound of 5 requires nothay to have at least five entries. With countHop 2,
		// index 2 stays active and indexes 0, 1, 3 and 4 are turned off.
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
			level7Manager.iconHop [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		ScrollLv7.Scroll.checkThay = false;
		// Re-showing the image and resetting the position and scale to 0.8 in one frame hides the
		// snap back to panelPos.
		level7Manager.no [countHop].GetComponent<Image> ().enabled = true;
		level7Manager.no[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
		level7Manager.no[countHop].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = true;
	}
}
