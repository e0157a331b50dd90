/*
 * On click, destroys the background-music object, shrinks to 0.7 and regrows over 0.5 s each, then
 * loads the SelectLevel scene.
 */
using UnityEngine;
using System.Collections;

public class HomeLevel2 : MonoBehaviour
{

	void OnMouseDown()
	{
		Destroy(BgSoundManager.BgSound.gameObject);
		StartCoroutine(Click());
	}

	IEnumerator Click()
	{
		iTween.ScaleTo(gameObject,new Vector3(0.7f,0.7f,0.7f),0.5f);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(gameObject,new Vector3(1,1,1),0.5f);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("SelectLevel");
	}
}
