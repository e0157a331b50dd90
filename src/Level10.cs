/*
 * On click, plays the click sound, disables every level button's collider, saves index 9 under
 * nowplay, scales this button to 1 over half a second, then loads LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class Level10 : MonoBehaviour {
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
		   // The saved index is one less than the level number, so level ten is 9.
		   PlayerPrefs.SetInt ("nowplay", 9);
		GetComponent<Animator>().enabled = false;
		iTween.ScaleTo(this.gameObject,new Vector3(1,1,1),0.5f);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("LoadLevel");
	}
}
