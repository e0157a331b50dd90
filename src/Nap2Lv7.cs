/*
 * Tapping the slot-2 item sets checkNap and, if the scroll panel is not dragging, starts a
 * coroutine that freezes input, tweens nap[2] to napthay[2] at double scale, leaves only that
 * napthay entry active and returns the item to panelPos[2].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Nap2Lv7 : MonoBehaviour {
	private int countHop;
	private Level7Manager level7Manager;

	// Use this for initialization
	void Start () {
		level7Manager = FindObjectOfType<Level7Manager> ();
	}
	/// <summary>
	/// Unity calls this on release over the collider. checkNap changes even during a drag, but
	/// MoveBack runs only when dragging is false.
	/// </summary>
	void OnMouseUp(){
		level7Manager.checkNap = true;
		countHop = 2;
		if (ScrollLv7.Scroll.dragging == false) {
			StartCoroutine (MoveBack ());
		}
	}
	IEnumerator MoveBack(){
		SoundManager.Sound.actionSound.Click ();
		// Every iconHop and nap collider and the panel's ScrollRect are off for the 0.3 s run, so
		// overlapping taps or scrolls cannot start.
		for(int i = 0; i < level7Manager.iconHop.Length; i++){
			level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		ScrollLv7.Scroll.checkThay = true;
		for(int i = 0; i < level7Manager.nap.Length; i++){
			level7Manager.nap[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = false;
		iTween.MoveTo (level7Manager.nap[countHop].gameObject, iTween.Hash ("position", level7Manager.napthay [countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo (level7Manager.nap[countHop].gameObject, iTween.Hash ("scale", new Vector3(2, 2, 2), "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
		yield return new WaitForSeconds (0.2f);
		SoundManager.Sound.actionSound.SuccessAction ();
		Destroy (Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
		// The fixed bound of 5 requires napthay to have at least five entries. With countHop 2,
		// index 2 stays active and indexes 0, 1, 3 and 4 are turned off.
		for(int i = 0; i < 5; i++){
			level7Manager.napthay [countHop].SetActive (true);
			if (i != countHop) {
				level7Manager.napthay [i].SetActive (false);
			}
		}
		level7Manager.nap [countHop].GetComponent<Image> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		for (int i = 0; i < level7Manager.nap.Length; i++) {
			level7Manager.nap [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		for (int i = 0; i < level7Manager.iconHop.Length; i++) {
			level7Manager.iconHop [i].GetComponent<BoxCollider2D>().enabled = true;
		}
		ScrollLv7.Scroll.checkThay = false;
		// Re-showing the image and resetting the position to panelPos and the scale to 0.8 in one
		// frame hides the snap back.
		level7Manager.nap [countHop].GetComponent<Image> ().enabled = true;

		level7Manager.nap[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
		level7Manager.nap[countHop].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = true;
	}
}
