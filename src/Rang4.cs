/*
 * Handles a draggable tooth that draws 10 sorting orders higher while held and disables every
 * lesson3.rang collider except element 4. On release it bounces back to lesson3.posMove[4] and
 * turns them all back on.
 */
using UnityEngine;
using System.Collections;

public class Rang4 : MonoBehaviour 
{	
	public GameObject clickEffec;

	public Lesson3	lesson3;
	
	bool check;

	void OnMouseDrag()
	{
		Vector3 mousePosition = new Vector3(Input.mousePosition.x,Input.mousePosition.y,20);
		Vector3 p = Camera.main.ScreenToWorldPoint(mousePosition);
		// Nothing gates this, so every drag moves the tooth and every release sends it back.
		gameObject.transform.position = p;
	}
	
	void OnMouseDown()
	{
		SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
		sp.sortingOrder += 10;
		SoundManager.Sound.actionSound.Click();
		lesson3.level2Manager.tayhuongdan.SetActive(false);

		Destroy (Instantiate (clickEffec,gameObject.transform.position,Quaternion.identity), 0.5f);
		
		for( int i = 0; i < lesson3.rang.Length; i ++)
		{
			if( i != 4)
			{
				lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}
	
	void OnMouseUp()
	{
		SoundManager.Sound.actionSound.ItemMove();
		StartCoroutine (MoveBack());
	}
	
	IEnumerator MoveBack()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position",lesson3.posMove[4].position,"time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		// Its collider is off through the 0.5 s bounce, so it cannot be grabbed until the loop
		// below turns every tooth back on.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		yield return new WaitForSeconds (0.5f);
		SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
		sp.sortingOrder -= 10;

		for( int i = 0; i < lesson3.rang.Length; i ++)
		{
			lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
}
