using UnityEngine;
using System.Collections;

public class FinishLevel : MonoBehaviour {

	// Set by each level's Start; only stored.
	public float countThaoTac;
	public GameObject finish;
	private static FinishLevel finishLevel = null;
	public static FinishLevel Finish{
		get{
			// Each level scene has its own; looked up again once the last one is gone.
			if (finishLevel == null)
			{
				finishLevel = FindObjectOfType<FinishLevel>();
			}
			return finishLevel;
		}
	}

	/// <summary>
	/// Shows the finish panel with praise for 3 s, then opens the loading scene, which reads
	/// the nowplay the level stored at Start.
	/// </summary>
	public IEnumerator FinishDone()
	{
		finish.SetActive(true);
		finish.transform.localScale = Vector3.zero;
		iTween.ScaleTo(finish, new Vector3(1, 1, 1), 1f);
		SoundManager.Sound.actionSound.KhenLamDung();
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("LoadLevel");
	}
}
