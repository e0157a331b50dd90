using UnityEngine;
using System.Collections;

/// <summary>
/// The loading scene: opens the level at the zero-based index nowplay, or the select screen
/// after the last level.
/// </summary>
public class LoadLevelManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		int nowplay = PlayerPrefs.GetInt("nowplay");
		yield return new WaitForSeconds(2f);
		if (nowplay >= 10)
		{
			Application.LoadLevel("SelectLevel");
		}
		else
		{
			Application.LoadLevel("Level" + (nowplay + 1));
		}
	}
}
