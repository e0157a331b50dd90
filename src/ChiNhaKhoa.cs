/*
 * Makes a draggable piece that follows the mouse while held and tweens back to
 * level3Manager.posMove[8] on release, unless check is true. A press shows every muiten arrow and
 * stops its own Animator and congchua's; the return hides the arrows again and restarts only its
 * own Animator.
 */
using UnityEngine;
using System.Collections;

public class ChiNhaKhoa : MonoBehaviour 
{
	public GameObject clickEffec;

	public Level3Manager	level3Manager;
	public GameObject[]		vetban;
	public GameObject[]		muiten;
	public GameObject		chi;
	/// <summary>
	/// Not set in this class; while it is true, dragging and the return are skipped.
	/// </summary>
	public bool				check;

	void OnMouseDrag()
	{
		if (!check)
		{
			Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20);
			Vector3 p = Camera.main.ScreenToWorldPoint (mousePosition);
			gameObject.transform.position = p;
		}
	}

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click();
		for( int i = 0; i < muiten.Length; i ++)
		{
			muiten[i].SetActive(true);
		}
		gameObject.GetComponent<Animator> ().enabled = false;
		Destroy (Instantiate (clickEffec,gameObject.transform.position,Quaternion.identity), 0.5f);
		level3Manager.tayhuongdantrai.SetActive (false);
		level3Manager.congchua.GetComponent<Animator> ().enabled = false;
	}

	void OnMouseUp()
	{
		if (!check)
		{
			SoundManager.Sound.actionSound.ItemMove();
			StartCoroutine (MoveBack());
		}
	}
	
	IEnumerator MoveBack()
	{
		for( int i = 0; i < muiten.Length; i ++)
		{
			muiten[i].SetActive(false);
		}

		// This collider and chi's both stay off for the 0.5 s return, so neither can be clicked
		// until the piece lands.
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		chi.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (gameObject, iTween.Hash ("position", level3Manager.posMove[8].position
		                                        ,"time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (0.5f);
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		chi.GetComponent<BoxCollider2D> ().enabled = true;
	}
}
