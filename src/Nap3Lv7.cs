/*
 * Tapping the slot-3 item sets checkNap and, when no drag is active, runs a coroutine that locks
 * input, tweens nap[3] onto napthay[3], keeps napthay[3] as the only active entry of the first
 * five and returns the item to panelPos[3].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Nap3Lv7 : MonoBehaviour {
	private int countHop;
	private Level7Manager level7Manager;

	// Use this for initialization
	void Start () {
		level7Manager = FindObjectOfType<Level7Manager> ();
	}

	/// <summary>
	/// checkNap is set before the drag test. Only the coroutine is skipped while
	/// ScrollLv7.Scroll.dragging is true.
	/// </summary>
	void OnMouseUp(){
		level7Manager.checkNap = true;
		countHop = 3;
		if (ScrollLv7.Scroll.dragging == false) {
			StartCoroutine (MoveBack ());
		}
	}

	IEnumerator MoveBack(){
		SoundManager.Sound.actionSound.Click ();
		// The colliders and the ScrollRect are disabled here and restored after both waits, so
		// input is blocked for 0.3 s in total.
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
		// This loop runs over indexes 0 to 4, so napthay must hold at least five entries. Every
		// entry except countHop ends up inactive.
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
		// The image comes back in the same frame that the item is reset to panelPos[countHop] at
		// scale 0.8, so no frame shows it at the tweened spot.
		level7Manager.nap [countHop].GetComponent<Image> ().enabled = true;

		level7Manager.nap[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
		level7Manager.nap[countHop].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = true;
	}
}
