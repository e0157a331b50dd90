/*
 * Lets the player drag this object with the mouse until it touches an object tagged "banchai",
 * then plays a fixed tweened sequence that hides monap, shows kem and hides this object. Each
 * press also stops the banchai.banchai[3] animator and moves the guide hand to posHuongDan[7], and
 * each release restarts that animator. checkBoikem is the shared lock: once the trigger sets it,
 * dragging and releasing stop working, and nothing shown here clears it.
 */
using UnityEngine;
using System.Collections;

public class Boikem : MonoBehaviour 
{
	public Level1Manager level1Manager;
	public GameObject clickEffec, kem, monap, banchai1;
	public bool checkBoikem;
	public Banchai banchai;

	void OnMouseDrag ()
	{
		if (!checkBoikem)
		{
			// The z of 20 is the distance in front of the camera at which the screen point becomes
			// a world point, so the object follows the cursor on that plane.
			Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20);
			Vector3 objectPosition = Camera.main.ScreenToWorldPoint (mousePosition);

  			transform.position = objectPosition;
		}
	}

	void OnMouseUp ()
	{
		if (!checkBoikem)
		{
			// A release that misses the trigger sends the object back to this fixed spot over 0.5
			// seconds.
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-0.78f, -0.16f), "time", 0.5f, "easetype", iTween.EaseType.easeInExpo));
			StartCoroutine (QuayVe ());
		}
	}

	IEnumerator QuayVe ()
	{
		SoundManager.Sound.actionSound.ItemMove ();
		// The collider stays off for the 0.5-second return tween, so the object can't be picked up
		// mid-flight.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		level1Manager.tayhuongdan.SetActive (false);
		banchai.banchai [3].GetComponent<Animator> ().enabled = true;

		yield return new WaitForSeconds (0.5f);
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		banchai1.GetComponent<BoxCollider2D>().enabled = false;
	}

	void OnMouseDown ()
	{
		SoundManager.Sound.actionSound.Click ();
		banchai.banchai [3].GetComponent<Animator> ().enabled = false;
		// Stopping the animator leaves the object at whatever angle it had, so its rotation is
		// reset to zero here.
		banchai.banchai [3].transform.rotation = Quaternion.Euler (Vector3.zero);
		Destroy (Instantiate (clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
		banchai1.GetComponent<BoxCollider2D> ().enabled = true;
		banchai1.GetComponent<Animator> ().enabled = false;
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan [7].position;
		level1Manager.tayhuongdan.SetActive (true);
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "banchai")
		{
			checkBoikem = true;
			// checkBoikem is set before the coroutine starts, so later drags or releases can't
			// move the object while the sequence tweens it.
			StartCoroutine (BoiKem ());
		}
	}

	IEnumerator BoiKem ()
	{
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		level1Manager.tayhuongdan.SetActive (false);
		banchai1.GetComponent<BoxCollider2D>().enabled = false;

		// Each wait below matches or exceeds the tween time before it (1 second, then 1 second
		// with a 1.5-second wait), so each step starts after the previous move has finished.
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-0.75f, -1.41f), "time", 1, "easetype", iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (1f);

		monap.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (1.5f);

		monap.SetActive (false);
		kem.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.2f, -1.16f), "time", 1, "easetype", iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (1.5f);

		banchai1.GetComponent<BoxCollider2D>().enabled = true;
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;

		// Turning the tienrang animator off and back on makes it start again from its default
		// state.
		level1Manager.tienrang.GetComponent<Animator> ().enabled = false;
		level1Manager.tayhuongdan.SetActive (true);
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan [7].position;
		level1Manager.tienrang.GetComponent<Animator> ().enabled = true;
	}
}
