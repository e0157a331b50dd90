/*
 * Clicking this object plays a click sound and effect, hides the manager's setting and next
 * objects, then starts a coroutine that slides the object to (4,0), shows the background and
 * popup, and hides and repositions the guide hand. Later steps play a popup clip, enable the catdo
 * colliders and animate the huondanxepdo guide once.
 */
using UnityEngine;
using System.Collections;

public class Lesson2 : MonoBehaviour {

	public GameObject clickEffec;
	public Level2Manager level2Manager;

	public GameObject popup2;
	public Transform[] posBack;
	public GameObject[] catdo;
	public GameObject[] star;
	public GameObject huondanxepdo;
	public int countStar;
	public int countThung1;
	public int countThung2;
	public int countThung3;

	private void OnMouseDown ()
	{
		SoundManager.Sound.actionSound.Click();
		level2Manager.setting.SetActive (false);
		level2Manager.next.SetActive (false);
		// The spawned effect is destroyed after 0.5 seconds, so repeated clicks do not leave
		// copies behind.
		GameObject.Destroy (Instantiate (clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
		countThung2 = 3;
		countThung3 = 6;
		StartCoroutine (ActivePopup ());
	}
	IEnumerator ActivePopup()
	{
		
		iTween.MoveTo (gameObject,iTween.Hash("position",new Vector3(4,0),
			"time",0.3f,
			"easetype",iTween.EaseType.linear));
		level2Manager.background.SetActive (true);
		level2Manager.tayhuongdanphai.transform.position = level2Manager.posMove [3].position; 
		level2Manager.tayhuongdanphai.SetActive (false);
		level2Manager.objMove[3].GetComponent<BoxCollider2D> ().enabled = false;
		popup2.SetActive (true);
		SoundManager.Sound.actionSound.ZoomOut ();
		yield return new WaitForSeconds (1);
		// Disabling the Animator after one second freezes the popup in whatever pose its animation
		// reached.
		popup2.GetComponent<Animator> ().enabled = false;
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound [5];
		SoundManager.Sound.actionSound.actionSource.Play ();
		yield return new WaitForSeconds (2);
		// These colliders are enabled only after three seconds of waits.
		for (int i = 0; i < catdo.Length; i++) {
			catdo [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		// posBack must hold at least ten entries, since index 9 is read below.
		huondanxepdo.transform.position = posBack [1].position;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (huondanxepdo.gameObject, iTween.Hash ("position", posBack [9].position,
			"time", 1,
			"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2);
		huondanxepdo.transform.position = posBack [1].position;
		yield return new WaitForSeconds (1);
		huondanxepdo.SetActive (false);
	}

}
