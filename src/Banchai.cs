using UnityEngine;
using System.Collections;

/// <summary>
/// The toothbrush with the paste on it, dragged over the teeth. banchai[0] is the teeth trigger
/// ("mieng"), banchai[1] the foam, banchai[2] the paste on the brush, banchai[3] the brush picture
/// that Boikem holds still. Each exit from "mieng" counts one stroke; at 10 the brushing ends and
/// khay[3] is unlocked.
/// </summary>
public class Banchai : MonoBehaviour 
{
	public Level1Manager level1Manager;
	public GameObject[] banchai;
	public int countBanchai;
	Vector3 startPos;

	void Start ()
	{
		// The brush comes back here after each stroke.
		startPos = transform.position;
	}

	void OnMouseDrag ()
	{
		Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 objectPosition = Camera.main.ScreenToWorldPoint (mousePosition);

		transform.position = objectPosition;
	}

	void OnMouseDown ()
	{
		SoundManager.Sound.actionSound.Click ();
		banchai [0].GetComponent<BoxCollider2D> ().enabled = true;
		level1Manager.tayhuongdan.SetActive (true);
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan [6].position;
	}

	void OnMouseUp ()
	{
		// At 10 strokes the brush is hidden instead of going back.
		if (countBanchai < 10)
		{
			SoundManager.Sound.actionSound.ItemMove ();
			StartCoroutine (MoveBack ());
		}
	}

	IEnumerator MoveBack ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", startPos, "time", 0.5f, "easetype", iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (0.5f);
		level1Manager.tayhuongdan.SetActive (false);
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "mieng")
		{
			SoundManager.Sound.actionSound.DanhRang ();
			level1Manager.tayhuongdan.SetActive (false);
			banchai [1].SetActive (true);
			countBanchai++;

			if (countBanchai == 10)
			{
				// With the collider off, no stroke is counted past 10.
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				banchai [0].GetComponent<BoxCollider2D> ().enabled = false;
				banchai [2].SetActive (false);
				StartCoroutine (DanhXong ());
			}
		}
	}

	IEnumerator DanhXong ()
	{
		SoundManager.Sound.actionSound.KhenLamDung ();
		level1Manager.tienrang.GetComponent<Animator> ().SetInteger ("state", 2);
		yield return new WaitForSeconds (2f);

		banchai [1].SetActive (false);
		level1Manager.tienrang.GetComponent<Animator> ().SetInteger ("state", 0);
		// khay[3] (the clothes) is the next step.
		level1Manager.khay [3].GetComponent<BoxCollider2D> ().enabled = true;
		level1Manager.khay [3].GetComponent<Animator> ().enabled = true;
		level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan [2].position;
		level1Manager.tayhuongdan.SetActive (true);
	}
}
