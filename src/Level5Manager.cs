/*
 * Runs a touch-driven Unity scene as a chain of coroutines. An intro slides panels in. Then come
 * stages for laying six food items on a tray, putting three randomly chosen fruits into a cup,
 * running the machine, pouring into two glasses, feeding until both countVuaAn and countCongChuaAn
 * reach 3, letting both characters drink, and a closing sequence with the rang objects that
 * finishes the level. Most stages end by enabling the BoxCollider2D of the next object to touch
 * and moving the tayhuongdan pointer onto it, so enabled colliders are what keep the stages in
 * order. Public counters and flags such as countDoAn, countHoaQua, countGapDo, countLy, checkPhai
 * and checkTrai are read as the current selection and must hold the right value before the
 * matching coroutine starts. Sound, ads, saved progress and level completion go through the static
 * instances of SoundManager, BgSoundManager, MyAdsManager, FinishLevel, CheckList and
 * ThayDoCongChuaManager.
 */
using UnityEngine;
using System.Collections;

public class Level5Manager : MonoBehaviour {
	/// <summary>
	/// Dress variants. CheckCongChua leaves only the entry at ThayDoCongChuaManager's countVay
	/// active and hides every other one.
	/// </summary>
	public GameObject[] vayThay;
	public GameObject[] giayThay;
	public GameObject[] tuiThay;
	public GameObject[] vuongmienThay;
	public GameObject[] trangsucThay;

	/// <summary>
	/// Sliding panels and icons addressed by fixed index: 0 moves in the intro, 1 and 2 are the
	/// touch icons for the food and drink stages, and 3 and 4 are the panels those icons open.
	/// </summary>
	public GameObject[] objMove;
	/// <summary>
	/// Food items indexed by countDoAn, in step with khayDoAn (tray slots), hienthiDoAn (placed
	/// versions) and chondoPos (return points). MoveBackFood loops over six indices, so chonDoAn
	/// and khayDoAn need at least six entries.
	/// </summary>
	public GameObject[] chonDoAn;
	public GameObject[] hienthiDoAn;
	public GameObject[] khayDoAn;
	public GameObject[] chondoPos;
	public GameObject[] dutDoAn;
	/// <summary>
	/// Fruits indexed by countHoaQua and by slot1 to slot3, with their return points at the same
	/// index in hoaquaPos. listRandom is indexed by the same slot numbers, so the two arrays are
	/// expected to line up.
	/// </summary>
	public GameObject[] hoaqua;
	/// <summary>
	/// RandomQua draws three distinct indices from this array, so it needs at least three entries;
	/// with fewer, its retry loop cannot finish.
	/// </summary>
	public GameObject[] listRandom;
	/// <summary>
	/// The two glasses. lysinhto[0] pairs with checkLyPhai, sinhtoPos[3], nuocxay[2] and the
	/// sinhtoPos[5] resting point; lysinhto[1] pairs with checkLyTrai, sinhtoPos[4], nuocxay[3] and
	/// sinhtoPos[6].
	/// </summary>
	public GameObject[] lysinhto;
	public GameObject[] mieng;
	/// <summary>
	/// Closing-sequence objects: rang[0] is the draggable piece, rang[1] shows briefly, and rang[2]
	/// flies onto rang[0]'s position.
	/// </summary>
	public GameObject[] rang;

	/// <summary>
	/// Waypoints. 0 and 1 are the intro panel's two stops, 2 is where icons land, 3 is where a
	/// touched icon slides, 4 is the cup's resting place, and 5 is where hoprang drops.
	/// </summary>
	public Transform[] pos;
	public Transform[] hoaquaPos;
	public Transform[] randomPos;
	public Transform[] sinhtoPos;
	public Transform[] dutdoanPos;
	/// <summary>
	/// Cached copy of the level6 PlayerPrefs value. Start tests it against 6 to unlock the next
	/// button.
	/// </summary>
	int level6;

	/// <summary>
	/// Index of the food item currently being handled. It is not assigned in this class, so it must
	/// be set before XepDoAn, MoveBackFood or XepDoAnCol runs.
	/// </summary>
	public int countDoAn;
	/// <summary>
	/// Incremented once per successful placement in XepDoAnCol; reaching 6 closes the food stage.
	/// </summary>
	public int countXepDo;
	/// <summary>
	/// Indices of the three required fruits. RandomQua picks them and guarantees they are pairwise
	/// different.
	/// </summary>
	public int slot1, slot2, slot3;
	public int countHoaQua;
	public int countGapDo;
	/// <summary>
	/// Bites counted per character. Not incremented in this class; GapDoAn and DutDoAnDone compare
	/// them against exactly 3.
	/// </summary>
	public int countVuaAn;
	public int countCongChuaAn;
	public int countLy;
	

	/// <summary>
	/// Selects a glass's drinking branch: 0 means that glass has not been assigned yet, 1 sends it
	/// to ducvua's side, and 2 sends it to congchua's side.
	/// </summary>
	public int checkPhai;
	public int checkTrai;
	
	public GameObject diathucan, congchua, ducvua, maysinhto, cocsinhto, napsinhto, chansinhto, powerOn, nuocsinhto, nuocEff, 
	hoprang, naphop, hoppos, miengbuon, miengcuoi;
	public GameObject background;
	public GameObject tayhuongdan, effectVuongMien;
	public GameObject clickEffect, effect, next, setting, soundOn, soundOff;

	/// <summary>
	/// checkSkip is set by Skip. Intro tests it after each wait so the rest of its scripted
	/// sequence is dropped once skipping has begun.
	/// </summary>
	public bool checkSkip, checkSlot1, checkSlot2, checkSlot3, checkPower, checkLyTrai, checkLyPhai, checkLy;
	public bool checkMiengCongChua, checkMiengVua;
	public bool checkanDoneVua, checkanDoneCongChua,checkVuaUongDone, checkCongChuaUongDone;


	/// <summary>
	/// Fill bars. In each pour, [0] and [1] drop by 0.1 five times (0.5 per pour, 1.0 across both
	/// pours), while the poured glass's bar ([2] or [3]) rises by 0.2 five times, to 1.0. Drinking
	/// then drains that bar by 0.2 five times, back by 1.0. Image.fillAmount is clamped to the
	/// range 0 to 1.
	/// </summary>
	public UnityEngine.UI.Image[] nuocxay;

	// Use this for initialization
	void Start () 
	{
		// Writes fixed values to PlayerPrefs (LoadLoad here and nowplay below) for other scenes to
		// read.
		PlayerPrefs.SetInt("LoadLoad", 2);
		MyAdsManager.ShowBanner();
		// Switches the background track to clip index 2 and restarts it.
		BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip[2];
		BgSoundManager.BgSound.audioSource.Play();

		// Shows whichever sound toggle button matches the global mute flag. The else-if branch is
		// simply the opposite case.
		if (SoundManager.Sound.checkSoundOff)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		else if (!SoundManager.Sound.checkSoundOff)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		// Sets FinishLevel's countThaoTac to 12 before any stage can run.
		FinishLevel.Finish.countThaoTac = 12;
		level6 = PlayerPrefs.GetInt("level6");
		PlayerPrefs.SetInt("nowplay", 5);

		// The next button becomes touchable only once level6 holds 6. CatRang writes that value
		// when a run through this level ends with level5 equal to 5.
		if (level6 == 6)
		{
			next.GetComponent<BoxCollider2D>().enabled = true;
		}

		// The outfit is applied before the intro starts. Cuoi runs for as long as this object
		// keeps its coroutines.
		CheckCongChua();
		StartCoroutine(Intro());
		StartCoroutine(Cuoi());
		
	}

	IEnumerator Cuoi()
	{
		// Endless loop that plays ChoLau every 10 seconds. It ends only when Unity stops this
		// object's coroutines, for example when the scene unloads.
		while (true)
		{
			yield return new WaitForSeconds(10);
			SoundManager.Sound.actionSound.ChoLau();
		}
	}

	void CheckCongChua()
	{
		if (ThayDoCongChuaManager.Thaydo.checkVay == true)
		{
			// The selected index is re-activated on every pass and all other indices are hidden,
			// so exactly one dress stays visible. For example, with four entries and countVay 2,
			// entries 0, 1 and 3 end hidden and entry 2 shown. An out-of-range countVay throws.
			for (int i = 0; i < vayThay.Length; i++)
			{
				vayThay[ThayDoCongChuaManager.Thaydo.countVay].SetActive(true);
				if (i != ThayDoCongChuaManager.Thaydo.countVay)
				{
					vayThay[i].SetActive(false);
				}
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkVuongMien == true)
		{
			for (int i = 0; i < vuongmienThay.Length; i++)
			{
				// effectVuongMien is switched on inside the loop, so it only appears when
				// vuongmienThay has at least one entry.
				effectVuongMien.SetActive(true);
				vuongmienThay[ThayDoCongChuaManager.Thaydo.countVuongMien].SetActive(true);
				if (i != ThayDoCongChuaManager.Thaydo.countVuongMien)
				{
					vuongmienThay[i].SetActive(false);
				}
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkTrangSuc == true)
		{
			for (int i = 0; i < trangsucThay.Length; i++)
			{
				trangsucThay[ThayDoCongChuaManager.Thaydo.countTrangSuc].SetActive(true);
				if (i != ThayDoCongChuaManager.Thaydo.countTrangSuc)
				{
					trangsucThay[i].SetActive(false);
				}
			}
		}
	}

	IEnumerator Intro()
	{
		// During the intro, the settings and next buttons are hidden and the background overlay is
		// shown. The stage-opening branches restore them.
		setting.SetActive(false);
		next.SetActive(false);
		background.SetActive(true);
		iTween.MoveTo(objMove[0].gameObject, iTween.Hash("position", pos[0].position, "time", 1,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		// The first check follows the 1 s slide. The second check follows the 5 s voice clip, so a
		// Skip during that clip keeps Intro from also running the slide-in steps that Skip
		// performs itself.
		if (!checkSkip)
		{
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[7];
			SoundManager.Sound.actionSound.actionSource.Play();
			yield return new WaitForSeconds(5f);

			if (!checkSkip)
			{
				setting.SetActive(true);
				next.SetActive(true);
				background.SetActive(false);
				iTween.MoveTo(objMove[0].gameObject, iTween.Hash("position", pos[1].position, "time", 1,"easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.5f);
				SoundManager.Sound.actionSound.ItemMove();
				yield return new WaitForSeconds(0.5f);
				// The food icon bounces in to pos[2]. Its collider is enabled only after the
				// tweens, so it cannot be touched mid-move.
				iTween.MoveTo(objMove[1].gameObject, iTween.Hash("position", pos[2].position, "time", 1,"easetype", iTween.EaseType.easeOutBounce));
				yield return new WaitForSeconds(0.5f);
				SoundManager.Sound.actionSound.ItemMove();
				yield return new WaitForSeconds(0.5f);
				objMove[1].GetComponent<BoxCollider2D>().enabled = true;
				tayhuongdan.transform.position = pos[2].position;
			}
		}
		
	}

	/// <summary>
	/// Performs the same slide-in steps as the end of Intro, then turns the pointer 180 degrees
	/// about Y. Setting checkSkip before the first yield lets an Intro still waiting see it at its
	/// next check.
	/// </summary>
	public IEnumerator Skip()
	{
		setting.SetActive(true);
		next.SetActive(true);
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[0];
		// Assigns introSound[0] and then pauses the source, which silences the intro voice.
		SoundManager.Sound.actionSound.actionSource.Pause();
		checkSkip = true;
		background.SetActive(false);
		iTween.MoveTo(objMove[0].gameObject, iTween.Hash("position", pos[1].position, "time", 1,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		SoundManager.Sound.actionSound.ItemMove();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(objMove[1].gameObject, iTween.Hash("position", pos[2].position, "time", 1,"easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.5f);
		SoundManager.Sound.actionSound.ItemMove();
		yield return new WaitForSeconds(0.5f);
		objMove[1].GetComponent<BoxCollider2D>().enabled = true;
		tayhuongdan.transform.position = pos[2].position;
		tayhuongdan.transform.rotation = Quaternion.Euler(0, 180f,0);
		
	}

	public IEnumerator NextLevel6()
	{
		// Re-reads level6 and, after 0.1 s, loads the scene named LoadLevel through the legacy
		// Application.LoadLevel call.
		level6 = PlayerPrefs.GetInt("level6");
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("LoadLevel");
	}

	public IEnumerator IconXepDoAn()
	{
		SoundManager.Sound.actionSound.Click();
		// The icon's collider is switched off first so a second touch cannot restart this sequence
		// while it runs.
		objMove[1].GetComponent<BoxCollider2D>().enabled = false;
		// This click effect is kept in a variable and destroyed at the end of the reveal. The
		// per-item effects below destroy themselves after 2 s.
		GameObject click = Instantiate(clickEffect, objMove[1].transform.position, Quaternion.identity);
		tayhuongdan.SetActive(false);
		iTween.MoveTo(objMove[1].gameObject, iTween.Hash("position", pos[3].position, "time", 0.3f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		setting.SetActive(false);
		next.SetActive(false);
		background.SetActive(true);
		objMove[3].SetActive(true);
		SoundManager.Sound.actionSound.ItemMove();
		// The tray panel slides to the fixed world point (0,-1) over 0.5 s.
		iTween.MoveTo(objMove[3].gameObject, iTween.Hash("position", new Vector3(0,-1), "time", 0.5f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// Reveals the tray slots and then the food items one at a time, 0.6 s each. With six of
		// each, the reveal takes about 7.2 s before the pointer lands on chonDoAn[0].
		for (int i = 0; i < khayDoAn.Length; i++)
		{
			yield return new WaitForSeconds(0.3f);
			khayDoAn[i].SetActive(true);
			SoundManager.Sound.actionSound.SuccessAction();
			Destroy(Instantiate(clickEffect, khayDoAn[i].transform.position, Quaternion.identity),2f);
			yield return new WaitForSeconds(0.3f);
		}

		for (int i = 0; i < chonDoAn.Length; i++)
		{
			yield return new WaitForSeconds(0.3f);
			chonDoAn[i].SetActive(true);
			SoundManager.Sound.actionSound.SuccessAction();
			Destroy(Instantiate(clickEffect, chonDoAn[i].transform.position, Quaternion.identity),2f);
			yield return new WaitForSeconds(0.3f);
		}
		
		Destroy(click);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = chonDoAn[0].transform.position;
	}

	public IEnumerator XepDoAn()
	{
		SoundManager.Sound.actionSound.Click();
		// When chonDoAn[countDoAn] is picked, only the tray slot with the same index gets its
		// collider, after 0.1 s. Each item therefore fits only its own slot.
		Destroy(Instantiate(clickEffect, chonDoAn[countDoAn].transform.position, Quaternion.identity), 2f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = khayDoAn[countDoAn].transform.position;
		yield return new WaitForSeconds(0.1f);
		khayDoAn[countDoAn].GetComponent<BoxCollider2D>().enabled = true;
	}

	public IEnumerator MoveBackFood()
	{
		SoundManager.Sound.actionSound.ZoomIn();
		tayhuongdan.SetActive(false);
		// Sends the held item back to its chondoPos point. All item and slot colliders are off
		// during the 0.5 s tween; afterwards only the items come back on, so slots stay closed
		// until the next XepDoAn.
		iTween.MoveTo(chonDoAn[countDoAn].gameObject, iTween.Hash("position", chondoPos[countDoAn].transform.position, "time", 0.5f,"easetype", iTween.EaseType.linear));
		for (int i = 0; i < 6; i++)
		{
			chonDoAn[i].GetComponent<BoxCollider2D>().enabled = false;
			khayDoAn[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < 6; i++)
		{
			chonDoAn[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public IEnumerator XepDoAnCol()
	{
		SoundManager.Sound.actionSound.KhenLamDung();
		tayhuongdan.SetActive(false);
		// Counted before the 1 s effect wait, so countXepDo reflects the placement right away.
		countXepDo++;
		chonDoAn[countDoAn].GetComponent<BoxCollider2D>().enabled = false;
		chonDoAn[countDoAn].GetComponent<SpriteRenderer>().enabled = false;
		// The placed item is hidden, shrunk and moved off to (10,1) rather than destroyed, so
		// every array index stays valid.
		iTween.ScaleTo(chonDoAn[countDoAn].gameObject, Vector3.zero, 0.1f);
		iTween.MoveTo(chonDoAn[countDoAn].gameObject, new Vector3(10,1), 0.5f);
		khayDoAn[countDoAn].SetActive(false);
		
		hienthiDoAn[countDoAn].SetActive(true);
		GameObject hiendo = Instantiate(effect, hienthiDoAn[countDoAn].transform.position, Quaternion.identity);
		yield return new WaitForSeconds(1f);
		Destroy(hiendo);

		// On the sixth placement, whatever the order, the tray panel closes and diathucan appears.
		// The characters play animator states 4 and 1 for 2 s, and the drink icon bounces in.
		// RandomQua chooses the fruits for the next stage before objMove[3] is deactivated.
		if (countXepDo == 6)
		{
			setting.SetActive(true);
			next.SetActive(true);
			background.SetActive(false);
			iTween.ScaleTo(objMove[3].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f,"easetype", iTween.EaseType.linear));
			diathucan.SetActive(true);
			GameObject thucan = Instantiate(effect, diathucan.transform.position, Quaternion.identity);
			congchua.GetComponent<Animator>().SetInteger("state", 4);
			ducvua.GetComponent<Animator>().SetInteger("state", 1);
			yield return new WaitForSeconds(2f);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			Destroy(thucan);
			SoundManager.Sound.actionSound.ItemMove();
			iTween.MoveTo(objMove[2].gameObject, iTween.Hash("position", pos[2].position, "time", 1,"easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(1f);
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = pos[2].position;
			tayhuongdan.transform.rotation = Quaternion.Euler(0, 180f,0);
			objMove[2].GetComponent<BoxCollider2D>().enabled = true;
			// The slots must be chosen here, because IconDoUong points at hoaqua[slot1] as soon as
			// the drink panel opens.
			RandomQua();
			objMove[3].SetActive(false);
		}
	}

	/// <summary>
	/// Follows the same pattern as IconXepDoAn for the drink panel objMove[4]. It also shows the
	/// machine and both glasses, which stay in place for the pouring stage.
	/// </summary>
	public IEnumerator IconDoUong()
	{
		SoundManager.Sound.actionSound.Click();
		GameObject click = Instantiate(clickEffect, objMove[2].transform.position, Quaternion.identity);
		tayhuongdan.SetActive(false);
		objMove[2].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(objMove[2].gameObject, iTween.Hash("position", pos[3].position, "time", 0.3f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		background.SetActive(true);
		setting.SetActive(false);
		next.SetActive(false);
		objMove[4].SetActive(true);
		iTween.MoveTo(objMove[4].gameObject, iTween.Hash("position", new Vector3(0,-1), "time", 0.5f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		Destroy(click);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = hoaqua[slot1].transform.position;
		maysinhto.SetActive(true);
		lysinhto[0].SetActive(true);
		lysinhto[1].SetActive(true);
	}

	public IEnumerator ChonHoaQua()
	{
		// While one fruit is held, every other fruit's collider is turned off.
		for (int i = 0; i < hoaqua.Length; i++)
		{
			if (i != countHoaQua)
			{
				hoaqua[i].GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		SoundManager.Sound.actionSound.Click();
		Destroy(Instantiate(clickEffect, hoaqua[countHoaQua].transform.position, Quaternion.identity), 2f);
		// The cup's collider is enabled only when the held fruit is one of the three chosen slots.
		// For example, with slots 2, 5 and 7, picking fruit 4 gives only the click effect, and the
		// cup stays closed.
		if (countHoaQua == slot1 || countHoaQua == slot2 || countHoaQua == slot3)
		{
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = pos[4].position;
			yield return new WaitForSeconds(0.1f);
			cocsinhto.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public IEnumerator MoveBackHoaQua()
	{
		SoundManager.Sound.actionSound.ZoomIn();
		tayhuongdan.SetActive(false);
		for (int i = 0; i < hoaqua.Length; i++)
		{
			hoaqua[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo( hoaqua[countHoaQua].gameObject, iTween.Hash("position", hoaquaPos[countHoaQua].position, "time", 0.3f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		CheckCol();
	}

	public IEnumerator XepHoaQuaCol()
	{
		SoundManager.Sound.actionSound.SuccessAction();
		tayhuongdan.SetActive(false);
		cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
		
		for (int i = 0; i < hoaqua.Length; i++)
		{
			hoaqua[i].GetComponent<BoxCollider2D>().enabled = false;
		}

		// The three ifs mark whichever slot the placed fruit matches. Because RandomQua keeps the
		// slots distinct, at most one of them fires.
		if (countHoaQua == slot1)
		{
			checkSlot1 = true;
		}
		if (countHoaQua == slot2)
		{
			checkSlot2 = true;
		}
		if (countHoaQua == slot3)
		{
			checkSlot3 = true;
		}

		// The placed fruit moves to the cup at pos[4] at half scale.
		iTween.MoveTo(hoaqua[countHoaQua].gameObject, iTween.Hash("position", pos[4].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(hoaqua[countHoaQua].gameObject, iTween.Hash("scale", new Vector3(0.5f,0.5f, 0.5f), "time", 0.3f,"easetype", iTween.EaseType.linear));
		// Color subtraction works per component, so only the alpha of the matching listRandom
		// marker drops by 0.6 (from 1 to 0.4 if it was opaque), marking the fruit as done.
		listRandom[countHoaQua].GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.6f);
		Destroy(Instantiate(effect, hoaqua[countHoaQua].transform.position, Quaternion.identity), 3f);
		yield return new WaitForSeconds(0.5f);
		CheckCol();

		// Once all three slots are filled, the lid animator goes to state 1 and the power button
		// becomes touchable.
		if (checkSlot1 && checkSlot2 && checkSlot3)
		{
			napsinhto.GetComponent<Animator>().SetInteger("state", 1);
			powerOn.GetComponent<BoxCollider2D>().enabled = true;
			yield return new WaitForSeconds(0.5f);
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = powerOn.transform.position;
		}
		
	}

	/// <summary>
	/// Timeline: the button turns off (animator state 0) and waits 1 s. The three chosen fruits are
	/// hidden while nuocsinhto animates for 5 s. The button returns to state 1, and after another 1
	/// s the cup's collider is enabled again. The whole sequence takes about 7 s.
	/// </summary>
	public IEnumerator PowerOn()
	{
		Destroy(Instantiate(clickEffect, powerOn.transform.position, Quaternion.identity), 2f);
		SoundManager.Sound.actionSound.OnOff();
		tayhuongdan.SetActive(false);
		powerOn.GetComponent<BoxCollider2D>().enabled = false;
		powerOn.GetComponent<Animator>().enabled = true;
		powerOn.GetComponent<Animator>().SetInteger("state", 0);
		yield return new WaitForSeconds(1f);
		
		SoundManager.Sound.actionSound.XaySinhTo();
		hoaqua[slot1].SetActive(false);
		hoaqua[slot2].SetActive(false);
		hoaqua[slot3].SetActive(false);
		
		nuocsinhto.SetActive(true);
		nuocsinhto.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(5f);
		SoundManager.Sound.actionSound.OnOff();
		powerOn.GetComponent<Animator>().SetInteger("state", 1);
		yield return new WaitForSeconds(1f);
		SoundManager.Sound.actionSound.SuccessAction();
		Destroy(Instantiate(effect, cocsinhto.transform.position, Quaternion.identity), 4f);
		nuocsinhto.GetComponent<Animator>().enabled = false;
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = pos[4].position;
		cocsinhto.GetComponent<BoxCollider2D>().enabled = true;
	}

	public IEnumerator DoSinhTo()
	{
		SoundManager.Sound.actionSound.Click();
		// Hints at whichever glass is still empty. When both are empty, both colliders are enabled
		// and the pointer lands at random on sinhtoPos[3] or [4], since an integer Random.Range
		// excludes its upper bound. When both are full, no branch runs.
		if (checkLyPhai == false && checkLyTrai == false)
		{
			tayhuongdan.transform.position = sinhtoPos[Random.Range(3,5)].position;
			lysinhto[0].GetComponent<BoxCollider2D>().enabled = true;
			lysinhto[1].GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (checkLyPhai == true && checkLyTrai == false)
		{
			tayhuongdan.transform.position = sinhtoPos[4].position;
			lysinhto[1].GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (checkLyPhai == false && checkLyTrai == true)
		{
			tayhuongdan.transform.position = sinhtoPos[3].position;
			lysinhto[0].GetComponent<BoxCollider2D>().enabled = true;
		}
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Returns the cup to sinhtoPos[0] with both glasses closed, then re-enables the cup after 0.4
	/// s, slightly longer than the 0.3 s tween.
	/// </summary>
	public IEnumerator MoveBackCocSinhTo()
	{
		SoundManager.Sound.actionSound.ItemMove();
		tayhuongdan.SetActive(false);
		lysinhto[0].GetComponent<BoxCollider2D>().enabled = false;
		lysinhto[1].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(cocsinhto.gameObject, iTween.Hash("position", sinhtoPos[0].position, "time", 0.3f,"easetype", iTween.EaseType.linear));
		cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
		yield return new WaitForSeconds(0.4f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = pos[4].position;
		cocsinhto.GetComponent<BoxCollider2D>().enabled = true;
	}

	public IEnumerator DoVaoLyTrai()
	{
		// The flag is set first so that the both-filled check at the end sees this glass as done,
		// even if the other pour is still running.
		checkLyTrai = true;
		tayhuongdan.SetActive(false);
		cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
		lysinhto[0].GetComponent<BoxCollider2D>().enabled = false;
		lysinhto[1].GetComponent<BoxCollider2D>().enabled = false;
		// Pouring sequence: the cup moves over the glass, the lid animator goes to 0, and the
		// cup's tilt animation runs. Each 1 s tick moves 0.1 out of bars 0 and 1 and 0.2 into bar
		// 3.
		iTween.MoveTo(cocsinhto.gameObject, iTween.Hash("position", sinhtoPos[1].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		napsinhto.GetComponent<Animator>().SetInteger("state", 0);
		yield return new WaitForSeconds(1f);
		cocsinhto.GetComponent<Animator>().SetInteger("state", 0);
		cocsinhto.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		nuocEff.SetActive(true);
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[3].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[3].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[3].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[3].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[3].fillAmount += 0.2f;
		yield return new WaitForSeconds(0.5f);
		SoundManager.Sound.actionSound.SuccessAction();
		nuocEff.SetActive(false);
		cocsinhto.GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		// After the tilt animator is disabled, the cup's rotation is reset explicitly so it does
		// not keep the tilted pose.
		cocsinhto.transform.rotation = Quaternion.Euler(Vector3.zero);
		iTween.MoveTo(cocsinhto.gameObject, iTween.Hash("position", pos[4].position, "time", 0.5f,"easetype", iTween.EaseType.linear));

		Destroy(Instantiate(effect, sinhtoPos[4].position, Quaternion.identity), 3f);
		yield return new WaitForSeconds(0.5f);
		napsinhto.GetComponent<Animator>().SetInteger("state", 1);
		yield return new WaitForSeconds(0.5f);
		// With only one glass filled, the cup becomes touchable again for the second pour.
		if (checkLyTrai == false || checkLyPhai == false)
		{
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = pos[4].position;
			yield return new WaitForSeconds(0.1f);
			cocsinhto.GetComponent<BoxCollider2D>().enabled = true;
		}
		// With both glasses filled, the drink stage closes. Effects play on the plate and both
		// glasses, and the glasses shrink to half size and move to their resting points
		// sinhtoPos[5] and [6]. After 3 s the food pieces in dutDoAn become touchable, which opens
		// the feeding stage.
		if (checkLyPhai == true && checkLyTrai == true)
		{
			background.SetActive(false);
			setting.SetActive(true);
			next.SetActive(true);
			cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
			cocsinhto.GetComponent<SpriteRenderer>().enabled = false;
			chansinhto.SetActive(false);
			napsinhto.SetActive(false);
			objMove[4].SetActive(false);
			congchua.GetComponent<Animator>().SetInteger("state",4);
			ducvua.GetComponent<Animator>().SetInteger("state", 1);
			GameObject done1 = Instantiate(effect, diathucan.transform.position, Quaternion.identity);
			GameObject  done2= Instantiate(effect, lysinhto[0].transform.position, Quaternion.identity);
			GameObject done3 = Instantiate(effect, lysinhto[1].transform.position, Quaternion.identity);
			Destroy(done1, 4f);
			Destroy(done2, 4f);
			Destroy(done3, 4f);
			iTween.ScaleTo(lysinhto[0].gameObject, iTween.Hash("scale", new Vector3(0.5f,0.5f,0.5f), "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(lysinhto[0].gameObject, iTween.Hash("position", sinhtoPos[5].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.ScaleTo(lysinhto[1].gameObject, iTween.Hash("scale", new Vector3(0.5f,0.5f,0.5f), "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(lysinhto[1].gameObject, iTween.Hash("position", sinhtoPos[6].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(3f);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = dutDoAn[0].transform.position;
			yield return new WaitForSeconds(0.1f);
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				dutDoAn[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		checkLy = false;
	}

	/// <summary>
	/// Works like DoVaoLyTrai but for the other glass: the cup goes to sinhtoPos[2], the tilt uses
	/// state 1, bar 2 fills, the effect plays at sinhtoPos[3], and it waits 1 s rather than 0.5 s
	/// before the both-filled checks.
	/// </summary>
	public IEnumerator DoVaoLyPhai()
	{
		checkLyPhai = true;
		tayhuongdan.SetActive(false);
		cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
		lysinhto[0].GetComponent<BoxCollider2D>().enabled = false;
		lysinhto[1].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(cocsinhto.gameObject, iTween.Hash("position", sinhtoPos[2].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		napsinhto.GetComponent<Animator>().SetInteger("state", 0);
		yield return new WaitForSeconds(1f);
		cocsinhto.GetComponent<Animator>().SetInteger("state", 1);
		cocsinhto.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		nuocEff.SetActive(true);
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[2].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[2].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[2].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[2].fillAmount += 0.2f;
		SoundManager.Sound.actionSound.RotNuoc();
		yield return new WaitForSeconds(1f);
		nuocxay[0].fillAmount -= 0.1f;
		nuocxay[1].fillAmount -= 0.1f;
		nuocxay[2].fillAmount += 0.2f;
		yield return new WaitForSeconds(0.5f);
		SoundManager.Sound.actionSound.SuccessAction();
		nuocEff.SetActive(false);
		cocsinhto.GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		cocsinhto.transform.rotation = Quaternion.Euler(Vector3.zero);
		iTween.MoveTo(cocsinhto.gameObject, iTween.Hash("position", pos[4].position, "time", 0.5f,"easetype", iTween.EaseType.linear));

		Destroy(Instantiate(effect, sinhtoPos[3].position, Quaternion.identity), 3f);
		yield return new WaitForSeconds(0.5f);
		napsinhto.GetComponent<Animator>().SetInteger("state", 1);
		yield return new WaitForSeconds(1f);
		if (checkLyTrai == false || checkLyPhai == false)
		{
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = pos[4].position;
			yield return new WaitForSeconds(0.1f);
			cocsinhto.GetComponent<BoxCollider2D>().enabled = true;
		}
		if (checkLyPhai == true && checkLyTrai == true)
		{
			background.SetActive(false);
			setting.SetActive(true);
			next.SetActive(true);
			cocsinhto.GetComponent<BoxCollider2D>().enabled = false;
			cocsinhto.GetComponent<SpriteRenderer>().enabled = false;
			chansinhto.SetActive(false);
			napsinhto.SetActive(false);
			objMove[4].SetActive(false);
			congchua.GetComponent<Animator>().SetInteger("state",4);
			ducvua.GetComponent<Animator>().SetInteger("state", 1);
			GameObject done1 = Instantiate(effect, diathucan.transform.position, Quaternion.identity);
			GameObject  done2= Instantiate(effect, lysinhto[0].transform.position, Quaternion.identity);
			GameObject done3 = Instantiate(effect, lysinhto[1].transform.position, Quaternion.identity);
			Destroy(done1, 4f);
			Destroy(done2, 4f);
			Destroy(done3, 4f);
			iTween.ScaleTo(lysinhto[0].gameObject, iTween.Hash("scale", new Vector3(0.5f,0.5f,0.5f), "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(lysinhto[0].gameObject, iTween.Hash("position", sinhtoPos[5].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.ScaleTo(lysinhto[1].gameObject, iTween.Hash("scale", new Vector3(0.5f,0.5f,0.5f), "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(lysinhto[1].gameObject, iTween.Hash("position", sinhtoPos[6].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(3f);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				dutDoAn[i].GetComponent<BoxCollider2D>().enabled = true;
			}
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = dutDoAn[0].transform.position;
		}
		checkLy = false;
	}

	private void CheckCol()
	{
		// Re-enables the colliders of all fruits not yet placed. The seven branches cover every
		// combination in which at least one slot is still open. When all three are filled, no
		// branch matches and the fruits stay locked, ready for the power step.
		if (!checkSlot1 && !checkSlot2 && !checkSlot3)
		{
			for (int i = 0; i < hoaqua.Length; i++)
			{
				hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
			}
		}
		else if (checkSlot1 && !checkSlot2 && !checkSlot3)
		{
			for (int i = 0; i < hoaqua.Length; i++)
			{
				if (i != slot1)
				{
					hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
				}
			}
		}
		else if (checkSlot1 && checkSlot2 && !checkSlot3)
		{
			for (int i = 0; i < hoaqua.Length; i++)
			{
				if (i != slot1 && i != slot2)
				{
					hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
				}
			}
		}
		else if (checkSlot2 && !checkSlot1 && !checkSlot3)
		{
			for (int i = 0; i < hoaqua.Length; i++)
			{
				if (i != slot2)
				{
					hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
				}
			}
		}
		else if (checkSlot2 && checkSlot3 && !checkSlot1)
		{
			for (int i = 0; i <hoaqua.Length; i++)
			{
				if (i != slot2 && i != slot3)
				{
					hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
				}
			}
		}
		else if (checkSlot3 && !checkSlot1 && !checkSlot2)
		{
			for (int i = 0; i < hoaqua.Length; i++)
			{
				if (i != slot3)
				{
					hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
				}
			}
		}
		else if (checkSlot3 && checkSlot1 && !checkSlot2)
		{
			for (int i = 0; i < hoaqua.Length; i++)
			{
				if (i != slot1 && i != slot3)
				{
					hoaqua[i].GetComponent<BoxCollider2D>().enabled = true;	
				}
			}
		}
	}

	private void RandomQua()
	{
		// Rejection sampling: three integer draws in the range 0 to Length-1, retried until they
		// are pairwise different. With eight entries a try succeeds with probability 336/512,
		// about 0.66. For example, a draw of 3,3,6 is rejected and 1,4,6 is accepted, placing
		// markers 1, 4 and 6 at randomPos[0], [1] and [2].
		while (true)
		{
			slot1 = Random.Range(0,listRandom.Length);
			slot2 = Random.Range(0,listRandom.Length);
			slot3 = Random.Range(0,listRandom.Length);
			if (slot2 != slot1 && slot1 != slot3 && slot2 != slot3)
			{
				listRandom[slot1].transform.position = randomPos[0].position;
				listRandom[slot2].transform.position = randomPos[1].position;
				listRandom[slot3].transform.position = randomPos[2].position;
				break;
			}
		}
	}

	public IEnumerator GapDoAn()
	{
		SpriteRenderer spr = dutDoAn[countGapDo].GetComponent<SpriteRenderer>();
		// The held piece is raised 10 sorting steps so it draws above the others. MoveBackGapDo
		// lowers it by the same 10 when the piece is returned.
		spr.sortingOrder = spr.sortingOrder + 10;
		SoundManager.Sound.actionSound.Click();
		Destroy(Instantiate(clickEffect, dutDoAn[countGapDo].transform.position, Quaternion.identity), 2f);
		// Branches on how much each character has eaten. While both are below 3, the mouth targets
		// follow the checkMiengVua and checkMiengCongChua flags; if neither is set, both mouths
		// open and the pointer picks one at random (Random.Range(0,2) gives 0 or 1). When one side
		// has reached 3, only the other side's mouth is offered and the matching done flag is set.
		// When both are at 3, no branch runs.
		if (countCongChuaAn < 3 && countVuaAn < 3)
		{
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				if (i != countGapDo)
				{
					dutDoAn[i].GetComponent<BoxCollider2D>().enabled = false;
				}
			}
			yield return new WaitForSeconds(0.1f);
			if (checkMiengVua == true)
			{
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = mieng[1].transform.position;
				mieng[0].GetComponent<BoxCollider2D>().enabled = false;
				mieng[1].GetComponent<BoxCollider2D>().enabled = true;
			}
			if (checkMiengCongChua == true)
			{
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = mieng[0].transform.position;
				mieng[0].GetComponent<BoxCollider2D>().enabled = true;
				mieng[1].GetComponent<BoxCollider2D>().enabled = false;
			}
			if (checkMiengCongChua == false && checkMiengVua == false)
			{
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = mieng[Random.Range(0,2)].transform.position;
				mieng[0].GetComponent<BoxCollider2D>().enabled = true;
				mieng[1].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		else if (countCongChuaAn == 3 && countVuaAn < 3)
		{
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				if (i != countGapDo)
				{
					dutDoAn[i].GetComponent<BoxCollider2D>().enabled = false;
				}
			}
			checkanDoneCongChua = true;
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = mieng[0].transform.position;
			mieng[0].GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (countVuaAn == 3  && countCongChuaAn < 3)
		{
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				if (i != countGapDo)
				{
					dutDoAn[i].GetComponent<BoxCollider2D>().enabled = false;
				}
			}
			checkanDoneVua = true;
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = mieng[1].transform.position;
			mieng[1].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public IEnumerator MoveBackGapDo()
	{
		SoundManager.Sound.actionSound.ZoomIn();
		tayhuongdan.SetActive(false);
		// Every food piece and both mouths are locked during the 0.5 s return. Afterwards only the
		// food comes back on; mouths wait for the next GapDoAn.
		for (int i = 0; i < dutDoAn.Length; i++)
		{
			dutDoAn[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		for (int i = 0; i < mieng.Length; i++)
		{
			mieng[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		iTween.MoveTo(dutDoAn[countGapDo].gameObject, iTween.Hash("position", dutdoanPos[countGapDo].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		SpriteRenderer spr = dutDoAn[countGapDo].GetComponent<SpriteRenderer>();
		spr.sortingOrder = spr.sortingOrder - 10;
		for (int i = 0; i < dutDoAn.Length; i++)
		{
			dutDoAn[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public IEnumerator DutDoAnCol()
	{
		tayhuongdan.SetActive(false);
		// Runs only while checkMiengVua is set. The piece flies into mieng[0] and shrinks to zero.
		// ducvua plays state 2 for 2 s while the hidden piece is parked off-screen at (10,-1).
		if (checkMiengVua == true)
		{
			mieng[0].GetComponent<BoxCollider2D>().enabled = false;
			mieng[1].GetComponent<BoxCollider2D>().enabled = false;
			dutDoAn[countGapDo].GetComponent<BoxCollider2D>().enabled = false;
			SoundManager.Sound.actionSound.ZoomIn();
			iTween.MoveTo(dutDoAn[countGapDo].gameObject, iTween.Hash("position", mieng[0].transform.position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.ScaleTo(dutDoAn[countGapDo].gameObject , iTween.Hash("scale", Vector3.zero, "time", 0.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			SoundManager.Sound.actionSound.NhaiThucAn();
			dutDoAn[countGapDo].GetComponent<SpriteRenderer>().enabled = false;
			ducvua.GetComponent<Animator>().SetInteger("state", 2);
			iTween.MoveTo(dutDoAn[countGapDo].gameObject, iTween.Hash("position", new Vector3(10,-1), "time", 0.2f,"easetype", iTween.EaseType.linear));
			Destroy(Instantiate( effect, mieng[0].transform.position, Quaternion.identity), 3f);
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				dutDoAn[i].GetComponent<BoxCollider2D>().enabled = true;
			}
			yield return new WaitForSeconds(2f);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			checkMiengVua = false;
			// The flag is cleared before this test, so DutDoAnDone is started once the other side
			// has been marked done. DutDoAnDone still checks that both counters are exactly 3.
			if (checkanDoneCongChua && !checkMiengCongChua && !checkMiengVua)
			{
				StartCoroutine(DutDoAnDone());
			}
		}
	}

	/// <summary>
	/// The counterpart of DutDoAnCol for checkMiengCongChua: the target is mieng[1] and the
	/// animator is congchua's (state 1).
	/// </summary>
	public IEnumerator DutDoAnCol1()
	{
		tayhuongdan.SetActive(false);
		if (checkMiengCongChua == true)
		{
			mieng[0].GetComponent<BoxCollider2D>().enabled = false;
			mieng[1].GetComponent<BoxCollider2D>().enabled = false;
			dutDoAn[countGapDo].GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(dutDoAn[countGapDo].gameObject, iTween.Hash("position", mieng[1].transform.position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			iTween.ScaleTo(dutDoAn[countGapDo].gameObject , iTween.Hash("scale", Vector3.zero, "time", 0.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			SoundManager.Sound.actionSound.NhaiThucAn();
			dutDoAn[countGapDo].GetComponent<SpriteRenderer>().enabled = false;
			congchua.GetComponent<Animator>().SetInteger("state", 1);
			iTween.MoveTo(dutDoAn[countGapDo].gameObject, iTween.Hash("position", new Vector3(10,-1), "time", 0.2f,"easetype", iTween.EaseType.linear));
			Destroy(Instantiate( effect, mieng[1].transform.position, Quaternion.identity), 3f);
			for (int i = 0; i < dutDoAn.Length; i++)
			{
				dutDoAn[i].GetComponent<BoxCollider2D>().enabled = true;
			}
			yield return new WaitForSeconds(2f);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			checkMiengCongChua = false;
			if (checkanDoneVua && !checkMiengCongChua && !checkMiengVua)
			{
				StartCoroutine(DutDoAnDone());
			}
		}
	}


	public IEnumerator DutDoAnDone()
	{
		// Only acts when both counters are exactly 3; otherwise the coroutine ends at once. On
		// success, both characters celebrate for 3 s, then lysinhto[0] becomes touchable and the
		// drinking stage begins.
		if (countCongChuaAn == 3 && countVuaAn == 3)
		{
			SoundManager.Sound.actionSound.KhenLamDung();
			congchua.GetComponent<Animator>().SetInteger("state", 4);
			ducvua.GetComponent<Animator>().SetInteger("state", 1);
			GameObject ketthucan = Instantiate(effect, mieng[0].transform.position, Quaternion.identity);
			GameObject ketthucan1 = Instantiate(effect, mieng[1].transform.position, Quaternion.identity);
			Destroy(ketthucan, 3f);
			Destroy(ketthucan1, 3f);
			yield return new WaitForSeconds(3f);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = lysinhto[0].transform.position;
			yield return new WaitForSeconds(0.1f);
			lysinhto[0].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public IEnumerator UongST()
	{
		SoundManager.Sound.actionSound.Click();
		Destroy(Instantiate(clickEffect, lysinhto[countLy].transform.position, Quaternion.identity), 2f);
		// These are three independent ifs, so when checkPhai and checkTrai hold 1 and 2 together,
		// both done flags are set and the last block decides which mouth stays enabled. The first
		// block uses countLy as a mouth index, so countLy must be 0 or 1.
		if (checkPhai == 0 && checkTrai == 0)
		{
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = mieng[countLy].transform.position;
			mieng[0].GetComponent<BoxCollider2D>().enabled = true;
			mieng[1].GetComponent<BoxCollider2D>().enabled = true;
		}
		if (checkPhai == 1 || checkTrai == 1)
		{
			// The done flags are set here, when a glass is picked for a side, not when drinking
			// ends. The drinking coroutines read them to decide when RungRang starts.
			checkVuaUongDone = true;
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = mieng[1].transform.position;
			mieng[0].GetComponent<BoxCollider2D>().enabled = false;
			mieng[1].GetComponent<BoxCollider2D>().enabled = true;
		}
		if (checkPhai == 2 || checkTrai == 2)
		{
			checkCongChuaUongDone = true;
			tayhuongdan.SetActive(true);
			tayhuongdan.transform.position = mieng[0].transform.position;
			mieng[0].GetComponent<BoxCollider2D>().enabled = true;
			mieng[1].GetComponent<BoxCollider2D>().enabled = false;
		}
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Sends the glass at countLy back to sinhtoPos[5], where DoVaoLyTrai and DoVaoLyPhai left
	/// lysinhto[0]. MoveBackSTTrai uses sinhtoPos[6], the resting point of lysinhto[1]. Both
	/// re-enable the glass 0.1 s after their 0.3 s tween.
	/// </summary>
	public IEnumerator MoveBackSTPhai()
	{	
		SoundManager.Sound.actionSound.ItemMove();
		tayhuongdan.SetActive(false);
		lysinhto[countLy].GetComponent<BoxCollider2D>().enabled = false;
		mieng[0].GetComponent<BoxCollider2D>().enabled = false;
		mieng[1].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(lysinhto[countLy].gameObject, iTween.Hash("position", sinhtoPos[5].position, "time", 0.3f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = lysinhto[countLy].transform.position;
		yield return new WaitForSeconds(0.1f);
		lysinhto[countLy].GetComponent<BoxCollider2D>().enabled = true;
	}

	public IEnumerator MoveBackSTTrai()
	{
		SoundManager.Sound.actionSound.ItemMove();
		tayhuongdan.SetActive(false);
		lysinhto[countLy].GetComponent<BoxCollider2D>().enabled = false;
		mieng[0].GetComponent<BoxCollider2D>().enabled = false;
		mieng[1].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(lysinhto[countLy].gameObject, iTween.Hash("position", sinhtoPos[6].position, "time", 0.3f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = lysinhto[countLy].transform.position;
		yield return new WaitForSeconds(0.1f);
		lysinhto[countLy].GetComponent<BoxCollider2D>().enabled = true;
	}

	public IEnumerator UongSTPhaiCol()
	{
		lysinhto[countLy].GetComponent<BoxCollider2D>().enabled = false;
		tayhuongdan.SetActive(false);
		// In the checkPhai 1 branch, the glass goes to sinhtoPos[7] on ducvua's side. In the 2
		// branch, it goes to sinhtoPos[8], turned 180 degrees about Y, on congchua's side. In both
		// branches, bar 2 drains by 0.2 on each of five 1 s ticks, and lysinhto[0] shrinks to zero
		// when done.
		if (checkPhai == 1)
		{
			mieng[0].GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(lysinhto[countLy].gameObject, iTween.Hash("position", sinhtoPos[7].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			// If the other glass has not been assigned yet, it is offered while this drink plays,
			// so the two drinking sequences can overlap.
			if (checkTrai == 0)
			{
				
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = sinhtoPos[6].position;
				lysinhto[1].GetComponent<BoxCollider2D>().enabled = true;
			}
			
			ducvua.GetComponent<Animator>().SetInteger("state", 2);
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			iTween.ScaleTo(lysinhto[0].gameObject, Vector3.zero, 0.1f);
			ducvua.GetComponent<Animator>().SetInteger("state", 1);
			SoundManager.Sound.actionSound.KhenLamDung();
			GameObject stdone = Instantiate(effect, mieng[0].transform.position, Quaternion.identity);
			yield return new WaitForSeconds(3f);
			Destroy(stdone);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			// RungRang starts once the other side has been marked done in UongST.
			if (checkCongChuaUongDone)
			{
				StartCoroutine(RungRang());
			}
		}
		else if (checkPhai == 2)
		{
			mieng[1].GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(lysinhto[countLy].gameObject, iTween.Hash("position", sinhtoPos[8].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			lysinhto[countLy].transform.rotation = Quaternion.Euler(new Vector3(0,180f,0));
			yield return new WaitForSeconds(0.5f);
			if (checkTrai == 0)
			{
			
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = sinhtoPos[6].position;
				lysinhto[1].GetComponent<BoxCollider2D>().enabled = true;
			}
			
			congchua.GetComponent<Animator>().SetInteger("state", 1);
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[2].fillAmount -= 0.2f;
			yield return new WaitForSeconds(1f);
			SoundManager.Sound.actionSound.KhenLamDung();
			iTween.ScaleTo(lysinhto[0].gameObject, Vector3.zero, 0.1f);
			congchua.GetComponent<Animator>().SetInteger("state", 4);
			GameObject stdone = Instantiate(effect, mieng[1].transform.position, Quaternion.identity);
			yield return new WaitForSeconds(3f);
			Destroy(stdone);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			if (checkVuaUongDone)
			{
				StartCoroutine(RungRang());
			}
		}
		
	}

	public IEnumerator UongSTTraiCol()
	{
		lysinhto[countLy].GetComponent<BoxCollider2D>().enabled = false;
		tayhuongdan.SetActive(false);
		// Mirrors UongSTPhaiCol for lysinhto[1], draining bar 3. When checkPhai is still 0, only
		// the pointer moves to the other glass's resting point, sinhtoPos[5]. The glass's own
		// collider is re-enabled after the 3 s celebration.
		if (checkTrai == 2)
		{
			mieng[1].GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(lysinhto[countLy].gameObject, iTween.Hash("position", sinhtoPos[8].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			if (checkPhai == 0)
			{
			
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = sinhtoPos[5].position;
			}
			
			congchua.GetComponent<Animator>().SetInteger("state", 1);
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			yield return new WaitForSeconds(1f);
			SoundManager.Sound.actionSound.KhenLamDung();
			iTween.ScaleTo(lysinhto[1].gameObject, Vector3.zero, 0.1f);
			congchua.GetComponent<Animator>().SetInteger("state", 4);
			GameObject stdone = Instantiate(effect, mieng[countLy].transform.position, Quaternion.identity);
			yield return new WaitForSeconds(3f);
			Destroy(stdone);
			congchua.GetComponent<Animator>().SetInteger("state", 0);
			lysinhto[1].GetComponent<BoxCollider2D>().enabled = true;
			if (checkVuaUongDone)
			{
				StartCoroutine(RungRang());
			}
		}
		else if (checkTrai == 1)
		{
			mieng[0].GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(lysinhto[countLy].gameObject, iTween.Hash("position", sinhtoPos[7].position, "time", 0.5f,"easetype", iTween.EaseType.linear));
			// In this branch the rotation is reset to zero, facing the glass toward ducvua's side
			// at sinhtoPos[7].
			lysinhto[countLy].transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
			yield return new WaitForSeconds(0.5f);
			if (checkPhai == 0)
			{
				tayhuongdan.SetActive(true);
				tayhuongdan.transform.position = sinhtoPos[5].position;
			}
	
			ducvua.GetComponent<Animator>().SetInteger("state", 2);
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			SoundManager.Sound.actionSound.UongNuoc();
			yield return new WaitForSeconds(1f);
			nuocxay[3].fillAmount -= 0.2f;
			yield return new WaitForSeconds(1f);
			iTween.ScaleTo(lysinhto[1].gameObject, Vector3.zero, 0.1f);
			ducvua.GetComponent<Animator>().SetInteger("state", 1);
			SoundManager.Sound.actionSound.KhenLamDung();
			GameObject stdone = Instantiate(effect, mieng[0].transform.position, Quaternion.identity);
			yield return new WaitForSeconds(3f);
			Destroy(stdone);
			ducvua.GetComponent<Animator>().SetInteger("state", 0);
			lysinhto[1].GetComponent<BoxCollider2D>().enabled = true;
			if (checkCongChuaUongDone)
			{
				StartCoroutine(RungRang());
			}
		}
	}

	public IEnumerator RungRang()
	{
		SoundManager.Sound.actionSound.KeuDau();
		diathucan.SetActive(false);
		congchua.GetComponent<Animator>().SetInteger("state", 3);
		yield return new WaitForSeconds(2f);
		congchua.GetComponent<Animator>().enabled = false;
		rang[1].SetActive(true);
		rang[2].SetActive(true);
		SoundManager.Sound.actionSound.ZoomOut();
		iTween.MoveTo(rang[2].gameObject, iTween.Hash("position", rang[0].transform.position, "time", 1,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(rang[2].gameObject, iTween.Hash("scale", new Vector3(0.2f,0.2f,0.2f), "time", 1,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		rang[1].SetActive(false);
		congchua.GetComponent<Animator>().enabled = true;
		congchua.GetComponent<Animator>().SetInteger("state", 0);
		// Swaps the face: the miengcuoi mesh is hidden and miengbuon is shown. hoprang then
		// bounces to pos[5], and its lid animates for 1 s.
		miengcuoi.GetComponent<MeshRenderer>().enabled = false;
		miengbuon.SetActive(true);
		rang[0].SetActive(true);
		rang[2].GetComponent<SpriteRenderer>().enabled = false;
		iTween.MoveTo(hoprang.gameObject, iTween.Hash("position", pos[5].position, "time", 1,"easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1f);
		naphop.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		naphop.GetComponent<Animator>().enabled = false;
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = rang[0].transform.position;
		yield return new WaitForSeconds(0.2f);
		// rang[0] becomes touchable only after the pointer is in place. rang[2] is deactivated,
		// but its transform is still read later by MoveBackRang.
		rang[0].GetComponent<BoxCollider2D>().enabled = true;
		rang[2].SetActive(false);
	}

	public void ClickRang()
	{
		SoundManager.Sound.actionSound.Click();
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = hoprang.transform.position;
		// Stops rang[0]'s animator so the piece holds still while it is moved. MoveBackRang turns
		// the animator back on.
		rang[0].GetComponent<Animator>().enabled = false;
	}

	public IEnumerator MoveBackRang()
	{
		SoundManager.Sound.actionSound.ZoomIn();
		tayhuongdan.SetActive(false);
		rang[0].GetComponent<BoxCollider2D>().enabled = false;
		// Returns rang[0] to the fixed world point (0.83,-3.52) over 0.3 s. The collider waits 0.4
		// s, so it comes back after the tween has finished.
		iTween.MoveTo(rang[0].gameObject, iTween.Hash("position", new Vector3(0.83f,-3.52f), "time", 0.3f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = rang[2].transform.position;
		rang[0].GetComponent<BoxCollider2D>().enabled = true;
		rang[0].GetComponent<Animator>().enabled = true;
	}

	public IEnumerator CatRang()
	{
		tayhuongdan.SetActive(false);
		rang[0].GetComponent<BoxCollider2D>().enabled = false;
		// rang[0] switches to animator state 1 and flies into hoppos while scaling to zero over 1
		// s. The lid animator then plays state 1.
		rang[0].GetComponent<Animator>().SetInteger("state", 1);
		rang[0].GetComponent<Animator>().enabled = true;
		SoundManager.Sound.actionSound.ZoomIn();
		iTween.MoveTo(rang[0].gameObject, iTween.Hash("position", hoppos.transform.position, "time", 1,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(rang[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		naphop.GetComponent<Animator>().enabled = true;
		naphop.GetComponent<Animator>().SetInteger("state", 1);
		yield return new WaitForSeconds(1f);
		Instantiate(effect, mieng[1].transform.position, Quaternion.identity);
		Instantiate(effect, mieng[0].transform.position, Quaternion.identity);
		yield return new WaitForSeconds(3f);
		next.gameObject.SetActive(false);
		setting.gameObject.SetActive(false);
		background.SetActive(true);
		// Once the UI is hidden and the background shown, CheckList's Stick coroutine runs for 4 s
		// before the level is finished.
		StartCoroutine(CheckList.StickList.Stick());
		yield return new WaitForSeconds(4f);
		// level6 is set to 6 only when level5 already holds 5. Start reads this on a later load to
		// enable the next button.
		if (PlayerPrefs.GetInt("level5") == 5)
		{
			PlayerPrefs.SetInt("level6", 6);
		}
		StartCoroutine(FinishLevel.Finish.FinishDone());
	}
}
