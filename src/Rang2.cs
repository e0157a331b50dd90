/*
 * Handles a draggable tooth. While it is held, it draws 10 sorting orders higher and disables
 * every lesson3.rang collider except element 2; on release it bounces back to lesson3.posMove[2]
 * and turns them all back on. Touching a collider tagged demrang raises lesson3.countStar and runs
 * CatRang. CatRang shrinks the tooth and pops the matching star, and when the count reaches 3 it
 * also plays the level 2 finish.
 */
using UnityEngine;
using System.Collections;

public class Rang2 : MonoBehaviour 
{	
	public GameObject effect;
	public GameObject effectRang;
	public GameObject clickEffec;

	public Lesson3	lesson3;
	
	/// <summary>
	/// Set on the demrang trigger and never cleared, so the tooth then stops following the mouse
	/// and returning.
	/// </summary>
	bool check;

	void OnMouseDrag()
	{
		if(!check)
		{
			Vector3 mousePosition = new Vector3(Input.mousePosition.x,Input.mousePosition.y,20);
			Vector3 p = Camera.main.ScreenToWorldPoint(mousePosition);
			gameObject.transform.position = p;
		}
	}
	
	void OnMouseDown()
	{
		SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
		// Lowered again only by MoveBack, which a release after the trigger skips.
		sp.sortingOrder += 10;
		SoundManager.Sound.actionSound.Click();
		lesson3.level2Manager.tayhuongdan.SetActive(false);

		Destroy (Instantiate (clickEffec,gameObject.transform.position,Quaternion.identity), 0.5f);

		for( int i = 0; i < lesson3.rang.Length; i ++)
		{
			if( i != 2)
			{
				lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}

	void OnMouseUp()
	{
		if(!check)
		{
			SoundManager.Sound.actionSound.ItemMove();
			StartCoroutine (MoveBack());
		}
	}

	IEnumerator MoveBack()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position",lesson3.posMove[2].position,"time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		yield return new WaitForSeconds (0.5f);
		SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
		sp.sortingOrder -= 10;

		for( int i = 0; i < lesson3.rang.Length; i ++)
		{
			lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "demrang")
		{
			check = true;
			lesson3.countStar ++;
			StartCoroutine (CatRang ());
		}
	}

	IEnumerator CatRang()
	{
		// Read now: a tooth dropped during the waits below adds to countStar too.
		int count = lesson3.countStar;
		effectRang.SetActive (false);
		SoundManager.Sound.actionSound.SuccessAction ();
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.ScaleTo (gameObject, Vector3.zero, 0.5f);
		// countStar was already raised, so the first scored tooth gives countStar 1 and lights
		// star[0].
		iTween.ScaleTo (lesson3.star[lesson3.countStar - 1].gameObject, new Vector3(1,1,1), 0.5f);

		GameObject destroy = Instantiate (clickEffec,lesson3.star[lesson3.countStar - 1].transform.position,Quaternion.identity);
		yield return new WaitForSeconds (0.2f);
		for( int i = 0; i < lesson3.rang.Length; i ++)
		{
			if( i != 2)
			{
				lesson3.rang[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		yield return new WaitForSeconds (0.3f);
		Destroy (destroy);
		// Below 3 the tooth is hidden; at exactly 3 it stays active at zero scale while the finale
		// runs; above 3 neither branch runs.
		if (count < 3)
		{
			gameObject.SetActive (false);
		}
		if( count == 3)
		{
			yield return new WaitForSeconds (1.0f);
			SoundManager.Sound.actionSound.ZoomIn ();

			// level3 becomes 3 only when level2 is 2; Level2Manager.Start reads level3 == 3 to
			// make objMove[2] clickable.
			if( PlayerPrefs.GetInt("level2") == 2)
			{
				PlayerPrefs.SetInt ("level3",3);
			}
			GameObject destroy1 = Instantiate (effect, lesson3.level2Manager.congchua.transform.position, Quaternion.identity);
			GameObject destroy2 = Instantiate (effect, lesson3.level2Manager.tienrang.transform.position, Quaternion.identity);
			// Both effects are destroyed 5 s later, outlasting the 3 s pause below.
			Destroy (destroy1, 5.0f);
			Destroy (destroy2, 5.0f);
			lesson3.level2Manager.background.SetActive(false);
			lesson3.level2Manager.setting.SetActive(true);
			lesson3.level2Manager.next.SetActive(true);
			iTween.ScaleTo(lesson3.popup3.gameObject,Vector3.zero,1.0f);
			lesson3.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state",3);
			SoundManager.Sound.actionSound.KhenLamDung();
			lesson3.level2Manager.congchua.GetComponent<Animator>().SetInteger("state",4);
			lesson3.level2Manager.objMove[2].GetComponent<BoxCollider2D>().enabled = true;
			lesson3.level2Manager.objMove[2].GetComponent<Animator>().enabled = true;
			// After this pause the background comes back and setting and next hide again, before
			// the checklist runs and, 4 s later, FinishDone.
			yield return new WaitForSeconds(3.0f);
			lesson3.level2Manager.background.SetActive(true);
			lesson3.level2Manager.setting.SetActive(false);
			lesson3.level2Manager.next.SetActive(false);
			StartCoroutine (CheckList.StickList.Stick ());
			yield return new WaitForSeconds (4);
			StartCoroutine (FinishLevel.Finish.FinishDone());
		}
	}

}
