/*
 * Sets up the level 2 scene: Start writes progress keys to PlayerPrefs, starts background music,
 * matches the sound icons to SoundManager, then runs Intro and a 10 s voice loop. Intro and
 * SkipClick end in the same state: objMove[0] at posMove[7], tienrang at posMove[5], objMove[7]
 * shown and objMove[5] clickable. checkSkip, set by SkipClick, lets a skip cut Intro short.
 * NextLevel3 is an IEnumerator, so it only runs when a caller passes it to StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class Level2Manager : MonoBehaviour 
{
	public GameObject[] quanaotienrang;
	public GameObject[] objMove;
	public Transform[]	posMove;
	public Transform[]	posHuongDan;
	public GameObject	tayhuongdan;
	public GameObject	tayhuongdanphai;

	public GameObject	tienrang;
	public GameObject	congchua;
	public GameObject	background;
	public GameObject	setting;
	public GameObject	next;
	public GameObject	finish;
	public GameObject	soundOn;
	public GameObject	soundOff;
	/// <summary>
	/// Holds the PlayerPrefs value level3; a value of 3 makes objMove[2] clickable from the start.
	/// </summary>
	int level3;
	bool				checkSkip;
	
	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt ("LoadLoad",2);
		BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip[0];
		BgSoundManager.BgSound.audioSource.Play ();

		if( SoundManager.Sound.checkSoundOff)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		else
		if( !SoundManager.Sound.checkSoundOff)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}

		FinishLevel.Finish.countThaoTac = 6;
		level3 = PlayerPrefs.GetInt ("level3");
		// The saved quanao index picks which quanaotienrang element to show. PlayerPrefs.GetInt
		// returns 0 for a missing key, so element 0 is the default, and any stored index must be
		// within the array.
		quanaotienrang[PlayerPrefs.GetInt("quanao")].SetActive(true);
		PlayerPrefs.SetInt ("nowplay",2);

		if (level3 == 3)
		{
			objMove[2].GetComponent<BoxCollider2D>().enabled = true;
		}

		StartCoroutine (Intro());

		StartCoroutine (Cuoi());
	}

	IEnumerator Cuoi()
	{
		// Loops for as long as this component's GameObject stays active; Unity stops the coroutine
		// when that object is deactivated or destroyed.
		while (true) 
		{
			yield return new WaitForSeconds(10.0f);
			SoundManager.Sound.actionSound.ChoLau ();
		}
	}

	IEnumerator Intro()
	{
		setting.SetActive (false);
		next.SetActive (false);
		SoundManager.Sound.actionSound.ItemMove ();
		background.SetActive (true);
		iTween.MoveTo (objMove[0].gameObject, iTween.Hash ("position", posMove[6].position,"time",1.0f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (1.0f);

		// checkSkip is tested before and after the 8 s narration, so a skip during either wait
		// stops the intro from repeating the moves SkipClick makes.
		if( !checkSkip)
		{
			SoundManager.Sound.actionSound.ItemMove ();
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [4];
			SoundManager.Sound.actionSound.actionSource.Play ();
			// objMove[6] becomes clickable as soon as the narration starts, not after it ends.
			objMove [6].GetComponent<BoxCollider2D> ().enabled = true;
			yield return new WaitForSeconds(8.0f);

			if(!checkSkip)
			{
				setting.SetActive (true);
				next.SetActive (true);
				background.SetActive (false);
				iTween.MoveTo (objMove [0].gameObject, iTween.Hash ("position", posMove[7].position,
				"time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
				yield return new WaitForSeconds (1.0f);
				
				iTween.MoveTo (tienrang.gameObject, iTween.Hash ("position", posMove [5].position, 
					"time", 2.0f, "easetype", iTween.EaseType.easeOutBounce));
				// Covers the 2 s move plus a 1 s pause. SkipClick waits 4 s at the same point.
				yield return new WaitForSeconds (3.0f);
				objMove [7].SetActive (true);
				tayhuongdan.transform.position = posHuongDan[0].position;
				objMove [5].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	public void Skip()
	{
		StartCoroutine (SkipClick ());
	}

	IEnumerator SkipClick()
	{
		setting.SetActive (true);
		next.SetActive (true);
		SoundManager.Sound.actionSound.ItemMove ();
		checkSkip = true;
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [0];
		// Pauses the action source, which Intro used to play the narration.
		SoundManager.Sound.actionSound.actionSource.Pause ();
		background.SetActive (false);

		iTween.MoveTo (objMove [0].gameObject, iTween.Hash ("position", posMove[7].position,
		"time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (1.0f);

		iTween.MoveTo (tienrang.gameObject, iTween.Hash ("position", posMove [5].position,"time", 2.0f,
			"easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (4.0f);
		objMove [7].SetActive (true);
		tayhuongdan.transform.position = posHuongDan[0].position;
		objMove [5].GetComponent<BoxCollider2D> ().enabled = true;
	}
	
	
	/// <summary>
	/// Rereads level3 and, after 0.1 s, loads the scene named LoadLevel; loading a scene ends this
	/// scene's coroutines.
	/// </summary>
	public IEnumerator NextLevel3()
	{
		level3 = PlayerPrefs.GetInt ("level3");
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel ("LoadLevel");
	}
}
