using UnityEngine;
using System.Collections;

/// <summary>
/// Sets up level 1 and runs the intro. The intro and the Skip path end in the same state: buttons
/// shown, the tray at x 1.71 and the comb step live (its hand shown, action[0] and tocroi[0]
/// clickable, khay[0] animating).
/// </summary>
public class Level1Manager : MonoBehaviour 
{
	public GameObject[] khay;
	public GameObject[] action;
	public GameObject[] objMove;
	public GameObject[] tocroi;
	public GameObject[] khayquanao;
	public GameObject[] quanaothay;
	public Transform[]	posHuongDan;
	public GameObject	tayhuongdan;
	public GameObject	tayhuongdanchaidau;

	public GameObject	tienrang;
	public GameObject	background;
	public GameObject	setting;
	public GameObject	next;
	public GameObject	soundOn;
	public GameObject	soundOff;

	// Set by the clothes items and the bag items; nothing here reads them.
	public bool			checkThayDo;
	public int			countChange;
	public bool			checkDone;
	int level2;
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

		FinishLevel.Finish.countThaoTac = 12;
		level2 = PlayerPrefs.GetInt ("level2");
		PlayerPrefs.SetInt ("nowplay",1);

		// When level2 is already unlocked, the Next button objMove[4] is clickable from the
		// start. The last bag item enables the same collider when the level is finished.
		if (level2 == 2)
		{
			objMove[4].GetComponent<BoxCollider2D>().enabled = true;
		}

		StartCoroutine (Intro());

		StartCoroutine (Cuoi());
	}

	/// <summary>
	/// Plays ChoLau every 10 s for as long as this object is active. The loop never ends on its
	/// own.
	/// </summary>
	IEnumerator Cuoi()
	{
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
		background.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		// The Skip button becomes clickable after 1 s whether or not the intro was skipped.
		objMove [6].GetComponent<BoxCollider2D> ().enabled = true;

		// checkSkip is tested before and after the 8 s narration, so a skip during either wait
		// stops the intro from repeating what SkipClick does.
		if( !checkSkip)
		{
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [3];
			SoundManager.Sound.actionSound.actionSource.Play ();
			yield return new WaitForSeconds(8.0f);

			if(!checkSkip)
			{
				setting.SetActive (true);
				next.SetActive (true);
				background.SetActive (false);
				yield return StartCoroutine (ComeChaiToc ());
			}
		}
	}

	/// <summary>
	/// The end of both Intro and Skip: the tray slides in, and 1 s later the comb step is live.
	/// </summary>
	IEnumerator ComeChaiToc()
	{
		// The tray slides to x 1.71, its shown place. QuanAo and PhaThuoc park it at the origin.
		iTween.MoveTo (objMove [1].gameObject, iTween.Hash ("position", new Vector3 (1.71f, 0),
			"time", 0.3f, "easetype", iTween.EaseType.linear));
		SoundManager.Sound.actionSound.ItemMove ();
		yield return new WaitForSeconds (1.0f);

		// The comb step: its own hand, the comb (action[0]) and the first hair tuft take taps,
		// and the comb in the tray animates.
		tayhuongdanchaidau.SetActive (true);
		action [0].GetComponent<BoxCollider2D> ().enabled = true;
		tocroi [0].GetComponent<BoxCollider2D> ().enabled = true;
		khay [0].GetComponent<Animator> ().enabled = true;
	}

	public void Skip()
	{
		StartCoroutine (SkipClick ());
	}

	/// <summary>
	/// Cuts the narration and ends as Intro does. The comb takes taps after 1 s.
	/// </summary>
	IEnumerator SkipClick()
	{
		setting.SetActive (true);
		next.SetActive (true);
		// The clip is swapped and then paused, which cuts the intro narration off mid-play.
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [0];
		SoundManager.Sound.actionSound.actionSource.Pause ();
		SoundManager.Sound.actionSound.Click ();
		checkSkip = true;
		background.SetActive (false);
		yield return StartCoroutine (ComeChaiToc ());
	}
	
	/// <summary>
	/// Must be started with StartCoroutine; calling it directly runs nothing. The 0.1 s wait comes
	/// before the "LoadLevel" scene is loaded.
	/// </summary>
	public IEnumerator NextLevel2()
	{
		level2 = PlayerPrefs.GetInt ("level2");
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel ("LoadLevel");
	}
}
