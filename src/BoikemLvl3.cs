/*
 * Drives one draggable piece for a level 3 step: it follows the mouse while held and bounces back
 * to posMove[7] on release, tilted to 230 degrees. Touching a collider tagged banchai sets check,
 * which stops dragging and returning for good, and starts a timed run through posMove 14, 11 and
 * 12. During that run napkem's Animator plays, napkem is hidden and objMove[8] is shown. At each
 * stage the level3Manager pointer objects tayhuongdantrai and tayhuongdanphai are swapped.
 */
using UnityEngine;
using System.Collections;

public class BoikemLvl3 : MonoBehaviour 
{
	public GameObject clickEffec;

	public Level3Manager	level3Manager;
	public GameObject		napkem;
	/// <summary>
	/// Set by the trigger and never cleared here; once true, OnMouseDrag and MoveBack do nothing.
	/// </summary>
	public bool				check;
	
	void OnMouseDrag()
	{
		if (!check)
		{
			// A z of 20 places the point 20 world units in front of the main camera, so the piece
			// stays on one fixed plane while dragged.
			Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20);
			Vector3 p = Camera.main.ScreenToWorldPoint (mousePosition);
			gameObject.transform.position = p;
		}
	}
	
	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click();
		Destroy (Instantiate (clickEffec,gameObject.transform.position,Quaternion.identity), 0.5f);
		gameObject.transform.rotation = Quaternion.Euler (0,0,0);
		// objMove[7]'s collider is turned on while this piece is held; on a normal release
		// MoveBack switches it off again.
		level3Manager.objMove [7].GetComponent<BoxCollider2D> ().enabled = true;

		level3Manager.tayhuongdanphai.SetActive (false);
		level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove [13].position;
		level3Manager.tayhuongdantrai.SetActive (true);
	}
	
	void OnMouseUp()
	{
		StartCoroutine (MoveBack());
	}

	IEnumerator MoveBack()
	{
		if (!check) 
		{
			SoundManager.Sound.actionSound.ItemMove();
			// The piece's own collider stays off for the 0.3 s tween plus 0.1 s, so a new click
			// cannot grab it mid-bounce.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", level3Manager.posMove [7].position, 
				"time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			level3Manager.objMove [7].GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.transform.rotation = Quaternion.Euler (0, 0, 230);
			level3Manager.tayhuongdantrai.SetActive (false);
			yield return new WaitForSeconds (0.3f);
			level3Manager.tayhuongdanphai.SetActive (true);
			yield return new WaitForSeconds (0.1f);
			gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "banchai")
		{
			check = true;
			StartCoroutine (BoiKem());
		}
	}

	IEnumerator BoiKem()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", level3Manager.posMove[14].position,
			"time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
		level3Manager.tayhuongdantrai.SetActive (false);
		level3Manager.objMove [7].GetComponent<BoxCollider2D> ().enabled = false;
		// This run never turns the piece's own collider back on, so after it the piece takes no
		// more mouse events.
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		yield return new WaitForSeconds (1.0f);
		napkem.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (1.0f);
		napkem.SetActive (false);

		iTween.MoveTo (gameObject, iTween.Hash ("position", level3Manager.posMove[11].position,
		                                        "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (1.0f);
		level3Manager.objMove [8].SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("position", level3Manager.posMove[12].position,
		                                        "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce) );
		yield return new WaitForSeconds (1.0f);

		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo (gameObject, iTween.Hash ("position", level3Manager.posMove[7].position,
		                                        "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		gameObject.transform.rotation = Quaternion.Euler (0, 0, 230);
		yield return new WaitForSeconds (1.0f);
		level3Manager.tayhuongdantrai.SetActive (true);
		level3Manager.objMove [7].GetComponent<BoxCollider2D> ().enabled = true;
	}
}
