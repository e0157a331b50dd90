using UnityEngine;
using System.Collections;

/// <summary>
/// The bag (khay[4]). A tap opens the bag panel (objMove[3]) and unlocks the five items in
/// chondo; each item packs itself into its datdo slot and counts in countXepDo, and the fifth one
/// finishes the level. pos holds the items' home places.
/// </summary>
public class Balo : MonoBehaviour 
{
	public Level1Manager level1Manager;
	public GameObject[] chondo;
	public GameObject[] datdo;
	public Transform[] pos;
	public GameObject tienrang;
	public int countXepDo;

	void OnMouseDown ()
	{
		SoundManager.Sound.actionSound.Click ();
		// The bag stops animating and takes no second tap.
		level1Manager.khay [4].GetComponent<BoxCollider2D> ().enabled = false;
		level1Manager.khay [4].GetComponent<Animator> ().enabled = false;
		level1Manager.tayhuongdan.SetActive (false);
		level1Manager.next.SetActive (false);
		level1Manager.setting.SetActive (false);
		level1Manager.background.SetActive (true);
		StartCoroutine (MoBalo ());
	}

	/// <summary>
	/// Like PhaThuoc.MovePopup: the tray goes to the origin, then the bag panel moves in. The
	/// items take taps only once the panel is in place.
	/// </summary>
	IEnumerator MoBalo ()
	{
		SoundManager.Sound.actionSound.ZoomOut ();
		iTween.MoveTo (level1Manager.objMove [1].gameObject, iTween.Hash ("position", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (level1Manager.objMove [3].gameObject, iTween.Hash ("position", new Vector3 (0f, -0.86f), "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		for (int i = 0; i < chondo.Length; i++)
		{
			chondo [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		level1Manager.tayhuongdan.transform.position = chondo [0].transform.position;
		level1Manager.tayhuongdan.SetActive (true);
	}
}
