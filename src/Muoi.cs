using UnityEngine;
using System.Collections;

/// <summary>
/// The ladle (phathuoc.muoi), clickable once the three recipe bottles are poured. It scoops from
/// the cauldron, fills the remedy bottle (nuocchai), corks it (nutchai), then unlocks TreoThuoc.
/// </summary>
public class Muoi : MonoBehaviour 
{
	public Level1Manager level1Manager;
	public PhaThuoc phathuoc;
	public TreoThuoc treothuoc;
	public GameObject nutchai;
	public GameObject nuocchai;

	void OnMouseDown ()
	{
		SoundManager.Sound.actionSound.Click ();
		// Off so a second tap cannot restart the scoop.
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		level1Manager.tayhuongdan.SetActive (false);
		StartCoroutine (MucThuoc ());
	}

	IEnumerator MucThuoc ()
	{
		Vector3 startPos = transform.position;
		SoundManager.Sound.actionSound.ItemMove ();
		// Into the cauldron at pos[5], where the bottles pour.
		iTween.MoveTo (gameObject, iTween.Hash ("position", phathuoc.pos [5].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

		// Over the remedy bottle at pos[16], then the bottle fills.
		iTween.MoveTo (gameObject, iTween.Hash ("position", phathuoc.pos [16].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		SoundManager.Sound.actionSound.GiotNuoc ();
		nuocchai.SetActive (true);
		yield return new WaitForSeconds (1f);

		iTween.MoveTo (gameObject, iTween.Hash ("position", startPos, "time", 0.5f, "easetype", iTween.EaseType.linear));
		nutchai.SetActive (true);
		SoundManager.Sound.actionSound.SuccessAction ();
		yield return new WaitForSeconds (0.5f);

		// The corked bottle is the next thing to tap.
		treothuoc.GetComponent<BoxCollider2D> ().enabled = true;
		level1Manager.tayhuongdan.transform.position = treothuoc.transform.position;
		level1Manager.tayhuongdan.SetActive (true);
	}
}
