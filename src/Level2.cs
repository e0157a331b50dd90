/*
 * On click, plays the click sound, disables every level button's collider, saves the level index,
 * scales this button to 1 over half a second, then loads LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class Level2 : MonoBehaviour {
	public SelectManager selectManager;

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click ();
		StartCoroutine (Click ());
	}

	IEnumerator Click ()
	{
		for (int i = 0; i < selectManager.level.Length; i++) {
			selectManager.level[i].GetComponent<BoxCollider2D>().enabled = false;		
		}
	   // Level two is saved as index 1.
	   PlayerPrefs.SetInt ("nowplay", 1);
		GetComponent<Animator>().enabled = false;
		iTween.ScaleTo(this.gameObject,new Vector3(1,1,1),0.5f);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("LoadLevel");
	}
}
