/*
 * A click plays the click sound, shrinks the object to 0.8 scale over 0.3 seconds, restores it,
 * then starts Level8Manager.NextLv9 as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class NextLv9 : MonoBehaviour {

	private Level8Manager level8Manager;

	private void Start(){
		level8Manager = FindObjectOfType<Level8Manager> ();
	}

	void OnMouseDown(){
		SoundManager.Sound.actionSound.Click();
		StartCoroutine(Click());
	}

	IEnumerator Click(){
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.3f);
		StartCoroutine(level8Manager.NextLv9());
	}
}
