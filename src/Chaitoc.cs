/*
 * Lets the player drag this object over the tocroi objects and counts each time it leaves one
 * tagged "tocroi". After the 3rd, 8th and 14th exit, one tocroi object is deactivated and the next
 * one's collider is enabled. On the 14th this object is also hidden and ChangeState plays an
 * effect, sets the tienrang "state" parameter to 2 and then back to 0, and enables the kem
 * collider. Each press swaps the khay[0] sprite for the action[0] sprite, and each release before
 * the 14th exit tweens action[0] back and swaps the sprites back.
 */
using UnityEngine;
using System.Collections;

public class Chaitoc : MonoBehaviour 
{
	public Level1Manager level1Manager;
	public TienRang tienrang;
	public GameObject kem;
	public int countChaitoc;
	public GameObject clickEffec, effectPos, effect;

	void OnMouseDrag ()
	{
		// The object is placed 20 units in front of the camera under the cursor; unlike the
		// release, dragging has no count check.
		Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 objectPosition = Camera.main.ScreenToWorldPoint (mousePosition);

		transform.position = objectPosition;
	}

	void OnMouseDown ()
	{
		SoundManager.Sound.actionSound.Click ();
		level1Manager.tayhuongdanchaidau.SetActive (false);
		level1Manager.khay [0].GetComponent<Animator> ().enabled = false;
		level1Manager.khay [0].GetComponent<SpriteRenderer> ().enabled = false;
		level1Manager.action [0].GetComponent<SpriteRenderer> ().enabled = true;
		level1Manager.tayhuongdan.SetActive (true);
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan [5].position;

		Destroy (Instantiate (clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
	}

	void OnMouseUp ()
	{
		// At 14 the task is finished and this object's collider is already off, so releases no
		// longer play the return animation.
		if (countChaitoc < 14)
		{
			SoundManager.Sound.actionSound.ItemMove ();
			StartCoroutine (MoveLuoc ());
		}
	}

	IEnumerator MoveLuoc ()
	{
		level1Manager.khay [0].GetComponent<Animator> ().enabled = true;
		// Only action[0] is tweened back to this fixed position over 0.5 seconds; this object
		// stays where it was dropped.
		iTween.MoveTo (level1Manager.action[0].gameObject, iTween.Hash ("position", new Vector3 (-1.7f, 0.9f), "time", 0.5f, "easetype", iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (0.5f);

		level1Manager.tayhuongdan.SetActive (false);
		level1Manager.action [0].GetComponent<SpriteRenderer> ().enabled = false;
		level1Manager.khay [0].GetComponent<SpriteRenderer> ().enabled = true;
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "tocroi")
		{
			SoundManager.Sound.actionSound.ChaiToc ();
			level1Manager.tayhuongdan.SetActive (false);
			// Only leaving a collider counts, so one pass over a tocroi object adds one no matter
			// how long the object stays inside it.
			countChaitoc++;

			// The thresholds give 3 exits for tocroi[0], 5 for tocroi[1] (count 4 to 8) and 6 for
			// tocroi[2] (count 9 to 14). They are equality tests, so each fires once.
			if (countChaitoc == 3)
			{
				level1Manager.tocroi [0].GetComponent<SpriteRenderer> ().color -= new Color (0, 0, 0, 0);
				level1Manager.tocroi [0].SetActive (false);
				level1Manager.tocroi [1].GetComponent<BoxCollider2D> ().enabled = true;
			}

			if (countChaitoc == 8)
			{
				level1Manager.tocroi [1].GetComponent<SpriteRenderer> ().color -= new Color (0, 0, 0, 0);
				level1Manager.tocroi [1].SetActive (false);
				level1Manager.tocroi [2].GetComponent<BoxCollider2D> ().enabled = true;
			}

			if (countChaitoc == 14)
			{
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				level1Manager.tocroi [2].GetComponent<SpriteRenderer> ().color -= new Color (0, 0, 0, 0);
				level1Manager.tocroi [2].SetActive (false);
				level1Manager.khay [0].GetComponent<SpriteRenderer> ().enabled = true;
				StartCoroutine (ChangeState ());
			}
		}
	}

	IEnumerator ChangeState ()
	{
		Destroy (Instantiate (effect, effectPos.transform.position, Quaternion.identity), 4f);
		SoundManager.Sound.actionSound.KhenLamDung ();
		// The "state" parameter stays at 2 for two seconds while the effect, which is kept for 4
		// seconds, plays. It is then set back to 0.
		tienrang.tienAnimator.SetInteger ("state", 2);
		yield return new WaitForSeconds (2f);

		level1Manager.action [0].SetActive (false);
		tienrang.tienAnimator.SetInteger ("state", 0);
		kem.GetComponent<BoxCollider2D> ().enabled = true;
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan [1].position;
		level1Manager.tayhuongdan.SetActive (true);
		level1Manager.khay [1].GetComponent<Animator> ().enabled = true;
	}
}
