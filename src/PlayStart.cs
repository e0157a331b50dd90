using UnityEngine;
using System.Collections;

public class PlayStart : MonoBehaviour {

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click();
		StartCoroutine(Click());
	}

	IEnumerator Click()
	{
		// Press feedback, then the select screen.
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		// The shrink is never undone, so the scene changes while the button is still small.
		Application.LoadLevel("SelectLevel");
	}
}
