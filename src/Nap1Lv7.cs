/*
 * Tapping the slot-1 item sets checkNap and, when no scroll drag is under way, runs a coroutine
 * that blocks input, tweens nap[1] onto napthay[1], leaves only napthay[1] active among the first
 * five and returns the item to panelPos[1].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Nap1Lv7 : MonoBehaviour {
	private int countHop;
	private Level7Manager level7Manager;

	// Use this for initialization
	void Start () {
		level7Manager = FindObjectOfType<Level7Manager> ();
	}
	/// <summary>
	/// checkNap is set before the drag test. A release that ends a drag still sets it but starts no
	/// animation.
	/// </summary>
	void OnMouseUp(){
		level7Manager.checkNap = true;
		countHop = 1;
		if (ScrollLv7.Scroll.dragging == false) {
			StartCoroutine (MoveBack ());
		}

	}
	IEnumerator MoveBack(){
		SoundManager.Sound.actionSound.Click ();
		for(int i = 0; i < level7Manager.iconHop.Length; i++){
			level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		ScrollLv7.Scroll.checkThay = true;
		for(int i = 0; i < level7Manager.nap.Length; i++){
			level7Manager.nap[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		// Disabling the ScrollRect together with every iconHop and nap collider keeps other input
		// out until the re-enable at the end, 0.3 s later.
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = false;
		iTween.MoveTo (level7Manager.nap[countHop].gameObject, iTween.Hash ("position", level7Manager.napthay [countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo (level7Manager.nap[countHop].gameObject, iTween.Hash ("scale", new Vector3(2, 2, 2), "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
		// The 0.2 s wait matches the tween time, so the move and the scale to 2 have finished
		// before the swap.
		yield return new WaitForSeconds (0.2f);
		SoundManager.Sound.actionSound.SuccessAction ();
		Destroy (Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
		for(int i = 0; i < 5; i++){
			level7Manager.napthay [countHop].SetActive (true);
			if (i != countHop) {
				level7Manager.napthay [i].SetActive (false);
			}
		}
		// The image stays hidden for the 0.1 s wait. It returns in the same frame that the item is
		// moved back to panelPos[countHop] and scaled to 0.8.
		level7Manager.nap [countHop].GetComponent<Image> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		for (int i = 0; i < level7Manager.nap.Length; i++) {
			level7Manager.nap [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		for (int i = 0; i < level7Manager.iconHop.Length; i++) {
			level7Manager.iconHop [i].GetComponent<BoxCollider2D>().enabled = true;
		}
		ScrollLv7.Scroll.checkThay = false;
		level7Manager.nap [countHop].GetComponent<Image> ().enabled = true;

		level7Manager.nap[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
		level7Manager.nap[countHop].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		level7Manager.panel.GetComponent<ScrollRect> ().enabled = true;
	}
}
