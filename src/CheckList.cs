using UnityEngine;
using System.Collections;

public class CheckList : MonoBehaviour {

	public GameObject checkList;
	// One sticker per level, level N at N-1.
	public GameObject[] sticker;
	private static CheckList stickList = null;
	public static CheckList StickList{
		get{
			// Each level scene has its own; looked up again once the last one is gone.
			if (stickList == null)
			{
				stickList = FindObjectOfType<CheckList>();
			}
			return stickList;
		}
	}

	/// <summary>
	/// Shows the checklist and pops this level's sticker onto it. The callers start FinishDone
	/// 4 s later.
	/// </summary>
	public IEnumerator Stick()
	{
		checkList.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// Each level's manager stores its own number in nowplay at Start.
		GameObject stick = sticker[PlayerPrefs.GetInt("nowplay") - 1];
		stick.SetActive(true);
		stick.transform.localScale = Vector3.zero;
		iTween.ScaleTo(stick, new Vector3(1, 1, 1), 0.5f);
		SoundManager.Sound.actionSound.SuccessAction();
	}
}
