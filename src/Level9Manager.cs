/*
 * Drives a dress-up stage in which the player picks earrings, braces, blush, lipstick and lenses
 * for a princess from five bottom icons. Start restores the outfit saved in ThayDoCongChuaManager,
 * then plays an intro that Skip can cut short. Both paths slide in the icon bar. Each Icon
 * coroutine brings one category's items out on the right tray and sends the other trays back. The
 * matching Thay coroutine puts the chosen item on the princess, saves it to ThayDoCongChuaManager
 * and sets a per-category flag. When all five flags are set, Next, SavePic or a Thay coroutine
 * moves the stage toward its finish sequence.
 */
using UnityEngine;
using System.Collections;

public class Level9Manager : MonoBehaviour {

	/// <summary>
	/// Outfit variants shown on the princess. CheckCongChua activates the saved index in each array
	/// and hides the rest.
	/// </summary>
	public GameObject[] vayThay;
	public GameObject[] giayThay;
	public GameObject[] tuiThay;
	public GameObject[] vuongmienThay;
	public GameObject[] trangsucThay;

	/// <summary>
	/// Assigned 0 in IconKhuyenTai and read nowhere in this class.
	/// </summary>
	int countThay = 6;
	int level10;
	/// <summary>
	/// Index in sonhaThay/sonngamThay of the lipstick currently on the princess. It starts at 4 and
	/// ThaySon updates it after each swap.
	/// </summary>
	int curCountSon = 4;

	/// <summary>
	/// countKhay is the category whose tray is out: 0 earrings, 1 braces, 2 blush, 3 lipstick, 4
	/// lenses. Its start value 6 matches none of these. The other counts are item indices read by
	/// the Thay coroutines and never assigned in this class, so each must hold a valid index before
	/// its Thay call.
	/// </summary>
	public int countKhay = 6, countKhuyenTai, countNiengRang, countPhan, countSon, countLen;

	/// <summary>
	/// son, phan, niengrang, lens and khuyentai are tray items; every Icon coroutine indexes slots
	/// 0 to 4 of each, so each needs at least five entries. The *Thay arrays are the matching
	/// variants drawn on the princess, indexed by the same count fields.
	/// </summary>
	public GameObject[] son, phan, niengrang, lens, khuyentai, iconBot, sonhaThay, sonngamThay, phanThay, niengrangThay, khuyentaiThay, lensThay, toSon;
	public GameObject congchua, next, home, background, intro, skip;
	public GameObject uibot, uiright, muitenhuongdan, tayhuongdan;
	public GameObject clickEffect;
	public GameObject effect, effectVuongMien, effectKhuyenTai, effectPhan, effectLen;
	public GameObject setting, display, takePic, savePic, exitPic;
	public GameObject khunghinh;
	public GameObject soundOn, soundOff;

	/// <summary>
	/// movePos[i] is where tray slot i shows on screen and backPos[i] where it is parked. Both are
	/// indexed by slot, so they need as many entries as the longest tray array.
	/// </summary>
	public Transform[] congchuaPos, introPos, uiBotPos, uiRightPos, movePos, backPos;

	/// <summary>
	/// checkSkip is set by Skip and stops Intro from running its own reveal. checkKhayClick records
	/// that the right panel has slid in. checkMoveRight records that some tray has been moved out,
	/// so later Icon calls know they may need to send trays back.
	/// </summary>
	bool checkSkip, checkKhayClick, checkMoveRight;
	/// <summary>
	/// One completion flag per category, each set only by its Thay coroutine. All five true is the
	/// condition every finish check tests.
	/// </summary>
	bool checkKhuyenTai, checkNiengRang, checkPhan, checkSon, checkLens;

	/// <summary>
	/// Runs once when the scene loads: it writes the progress keys, sets the music, applies the
	/// saved outfit and then starts the intro and the idle sound loop.
	/// </summary>
	void Start () {
		PlayerPrefs.SetInt("LoadLoad", 2);

		// Switches the shared background player to clip 4 and restarts it for this stage.
		BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip[4];
		BgSoundManager.BgSound.audioSource.Play ();

		// The two ifs are complementary, so exactly one of soundOn/soundOff ends up active to
		// mirror the global mute state.
		if (SoundManager.Sound.checkSoundOff) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
		if (!SoundManager.Sound.checkSoundOff) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}

		// Cached here, but Next reads the pref again because a Thay coroutine may set it to 10
		// during play.
		FinishLevel.Finish.countThaoTac = 10;
		level10 = PlayerPrefs.GetInt ("level10");
		PlayerPrefs.SetInt ("nowplay", 9);

		CheckCongChua ();

		StartCoroutine (Intro ());
		StartCoroutine (Cuoi());

	}

	/// <summary>
	/// Plays SoundManager's ChoLau every 10 seconds for as long as this component's coroutines keep
	/// running; nothing in this class stops it.
	/// </summary>
	IEnumerator Cuoi(){
		while (true) {
			yield return new WaitForSeconds(10f);
			SoundManager.Sound.actionSound.ChoLau();
		}
	}

	/// <summary>
	/// For each category flagged as chosen in ThayDoCongChuaManager, shows the saved variant and
	/// hides the others. An unflagged category is left as the scene set it. The saved index must
	/// lie inside its array or SetActive throws.
	/// </summary>
	void CheckCongChua(){

		if (ThayDoCongChuaManager.Thaydo.checkVay) {
			for (int i = 0; i < vayThay.Length; i++) {
				// Activating the saved index on every pass has the same result as once. Only the
				// other indices are turned off, so with countVay = 2 and three variants, entry 2
				// ends on and 0 and 1 end off.
				vayThay [ThayDoCongChuaManager.Thaydo.countVay].SetActive (true);

				if (i != ThayDoCongChuaManager.Thaydo.countVay) {
					vayThay [i].SetActive (false);
				}	
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkVuongMien) {
			for (int i = 0; i < vuongmienThay.Length; i++) {
				// The crown glow is switched on together with the restored crown, even though it
				// sits inside the loop.
				effectVuongMien.SetActive (true);
				vuongmienThay [ThayDoCongChuaManager.Thaydo.countVuongMien].SetActive (true);

				if (i != ThayDoCongChuaManager.Thaydo.countVuongMien) {
					vuongmienThay [i].SetActive (false);
				}	
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkTrangSuc) {
			for (int i = 0; i < trangsucThay.Length; i++) {
				trangsucThay [ThayDoCongChuaManager.Thaydo.countTrangSuc].SetActive (true);

				if (i != ThayDoCongChuaManager.Thaydo.countTrangSuc) {
					trangsucThay [i].SetActive (false);
				}	
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkGiay) {
			for (int i = 0; i < giayThay.Length; i++) {
				giayThay [ThayDoCongChuaManager.Thaydo.countGiay].SetActive (true);

				if (i != ThayDoCongChuaManager.Thaydo.countGiay) {
					giayThay [i].SetActive (false);
				}	
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkTui) {
			for (int i = 0; i < tuiThay.Length; i++) {
				tuiThay [ThayDoCongChuaManager.Thaydo.countTui].SetActive (true);

				if (i != ThayDoCongChuaManager.Thaydo.countTui) {
					tuiThay [i].SetActive (false);
				}	
			}
		}
	}

	/// <summary>
	/// Handler for the next button. Its outcome depends on the "level10" pref and the five
	/// completion flags.
	/// </summary>
	public IEnumerator Next(){
		SoundManager.Sound.actionSound.Click();
		// Read fresh because ThayKhuyenTai and the other Thay coroutines set "level10" to 10 once
		// every category is done and "level9" equals 9.
		level10 = PlayerPrefs.GetInt ("level10");
		yield return new WaitForSeconds (0.1f);
		// When "level10" is 10 and some flag is still false, the LoadLevel scene is loaded. When
		// all are done, the finish runs: UI hidden, the next button disabled, CheckList's Stick,
		// then FinishDone 4 s later.
		if (level10 == 10) {
			if (!checkKhuyenTai || !checkPhan || !checkNiengRang || !checkSon || !checkLens) {
				Application.LoadLevel ("LoadLevel");
			}

			if (checkKhuyenTai && checkPhan && checkNiengRang && checkSon && checkLens) {
				display.SetActive (false);
				setting.SetActive (false);
				next.GetComponent<BoxCollider2D> ().enabled = false;
				next.GetComponent<SpriteRenderer> ().enabled = false;
				background.SetActive (true);
				StartCoroutine(CheckList.StickList.Stick());
				yield return new WaitForSeconds(4f);
				StartCoroutine(FinishLevel.Finish.FinishDone());
			}

		} else if (level10 != 10) {

			// Points the guide hand at an unfinished category. The checks run from icon 4 down to
			// icon 0 and the last match wins, so the hand lands on the lowest unfinished index.
			// With lenses and blush missing it moves to iconBot[4], then ends on iconBot[2].
			if (!checkLens) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = iconBot [4].transform.position;
			}
			if (!checkSon) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = iconBot [3].transform.position;
			}
			if (!checkPhan) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = iconBot [2].transform.position;
			}
			if (!checkNiengRang) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = iconBot [1].transform.position;
			}
			if (!checkKhuyenTai) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = iconBot [0].transform.position;
			}

			// The same finish sequence as the level10 branch, reached once all five categories are
			// done.
			if (checkKhuyenTai && checkPhan && checkNiengRang && checkSon && checkLens) {
				display.SetActive (false);
				setting.SetActive (false);

				next.GetComponent<BoxCollider2D> ().enabled = false;
				next.GetComponent<SpriteRenderer> ().enabled = false;
				background.SetActive (true);
				StartCoroutine(CheckList.StickList.Stick());
				yield return new WaitForSeconds(4f);
				StartCoroutine(FinishLevel.Finish.FinishDone());
			}
		}
	}
		
	/// <summary>
	/// Hides setting and next, slides the intro panel to introPos[0] over 1 s and enables the skip
	/// button after that. If not skipped, it plays introSound[11], waits 10 s, then runs the same
	/// reveal as Skip.
	/// </summary>
	IEnumerator Intro(){

		setting.SetActive (false);
		next.SetActive (false);

		background.SetActive (true);

		iTween.MoveTo (this.intro.gameObject, iTween.Hash ("position", introPos [0].position, "time", 1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);

		// Skip stays unclickable until the intro panel has finished sliding in.
		skip.GetComponent<BoxCollider2D> ().enabled = true;

		yield return new WaitForSeconds (1f);

		// Checked before and again after the 10 s narration. A skip at any point makes Skip own
		// the reveal, so it is not played twice.
		if (!checkSkip) {
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [11];
			SoundManager.Sound.actionSound.actionSource.Play ();

			yield return new WaitForSeconds(10f);

			if (!checkSkip) {
				setting.SetActive (true);
				next.SetActive (true);

				SoundManager.Sound.actionSound.ItemMove ();

				background.SetActive (false);

				iTween.MoveTo (this.intro.gameObject, iTween.Hash ("position", introPos [1].position, "time", 0.3f, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.3f);

				SoundManager.Sound.actionSound.ItemMove ();

				iTween.MoveTo (uibot.gameObject, iTween.Hash ("position", uiBotPos [0].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (congchua.gameObject, iTween.Hash ("position", congchuaPos [0].position, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (congchua.gameObject, iTween.Hash ("scale", new Vector3 (0.68f, 0.68f, 0.68f), "time", 1f, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.5f);

				// Pops each bottom icon in turn: 0.5 s pause, activate, grow to 1.2 over 0.3 s
				// with a click effect that is destroyed after 2 s, then shrink back. Five icons
				// take about 4 s.
				for (int i = 0; i < iconBot.Length; i++) {
					yield return new WaitForSeconds (0.5f);
					SoundManager.Sound.actionSound.SuccessAction ();
					iconBot [i].SetActive (true);
					iTween.ScaleTo (iconBot [i].gameObject, iTween.Hash ("scale", new Vector3(1.2f,1.2f,1.2f), "time", 0.3f, "easetype", iTween.EaseType.linear));

					Destroy (Instantiate (clickEffect, iconBot [i].transform.position, Quaternion.identity), 2f);

					yield return new WaitForSeconds (0.3f);
					iTween.ScaleTo (iconBot [i].gameObject, iTween.Hash ("scale", new Vector3(1f,1f,1f), "time", 0.3f, "easetype", iTween.EaseType.linear));
				}

				// Icon colliders are enabled only after every icon has appeared, so no category
				// can open mid-reveal.
				for (int i = 0; i < iconBot.Length; i++) {
					iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Skip button handler. It sets checkSkip so Intro stops, then plays the same panel exit,
	/// princess move and scale to 0.68, and icon pop-in as Intro's reveal.
	/// </summary>
	public IEnumerator Skip(){
		// Swapping the clip and pausing silences the intro narration.
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [0];
		SoundManager.Sound.actionSound.actionSource.Pause ();

		setting.SetActive (true);
		next.SetActive (true);

		SoundManager.Sound.actionSound.Click ();
		checkSkip = true;

		background.SetActive (false);

		iTween.MoveTo (this.intro.gameObject, iTween.Hash ("position", introPos [1].position, "time", 0.3f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.3f);

		SoundManager.Sound.actionSound.ItemMove ();

		iTween.MoveTo (uibot.gameObject, iTween.Hash ("position", uiBotPos [0].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (congchua.gameObject, iTween.Hash ("position", congchuaPos [0].position, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(congchua.gameObject, iTween.Hash("scale", new Vector3(0.68f,0.68f,0.68f), "time", 1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);

		for (int i = 0; i < iconBot.Length; i++) {
			yield return new WaitForSeconds (0.5f);
			SoundManager.Sound.actionSound.SuccessAction ();
			iconBot [i].SetActive (true);		
			iTween.ScaleTo (iconBot [i].gameObject, iTween.Hash ("scale", new Vector3(1.2f,1.2f,1.2f), "time", 0.3f, "easetype", iTween.EaseType.linear));

			Destroy (Instantiate (clickEffect, iconBot [i].transform.position, Quaternion.identity), 2f);

			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (iconBot [i].gameObject, iTween.Hash ("scale", new Vector3(1f,1f,1f), "time", 0.3f, "easetype", iTween.EaseType.linear));
		}

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}
		
	/// <summary>
	/// Opens the earrings tray (countKhay 0). All five Icon coroutines share one shape: block icon
	/// clicks, highlight the clicked icon, slide in the right panel on first use, send out trays
	/// back, bring this tray out slot by slot, then re-enable the icons.
	/// </summary>
	public IEnumerator IconKhuyenTai(){

		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (false);
		countThay = 0;

		Destroy (Instantiate (clickEffect, iconBot [0].transform.position, Quaternion.identity), 2f);

		// All icon colliders are off during the transition so a second Icon coroutine cannot start
		// over this one. Only the clicked icon keeps its Animator; the rest are stopped and scaled
		// back to 1.
		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = false;
			iconBot [i].GetComponent<Animator> ().enabled = true;

			if (i != 0) {
				iconBot [i].GetComponent<Animator> ().enabled = false;
				iTween.ScaleTo(iconBot [i].gameObject, new Vector3(1f,1f,1f), 0.1f);
			}
		}

		// Only the first Icon call of the stage waits 0.3 s for the right panel to slide in.
		if (!checkKhayClick) {
			iTween.MoveTo (uiright.gameObject, iTween.Hash ("position", uiRightPos [0].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			checkKhayClick = true;
		}

		// Trays are sent back only if one has been shown and it is a different category. Example:
		// countKhay is 2 after the blush icon, so an earrings click sends every tray back first. A
		// repeat earrings click (countKhay 0) skips this and just replays the slide-out.
		if (checkMoveRight && countKhay != 0) {
			
			// Every item collider is turned off, then the four other categories slide to backPos
			// over 0.1 s. This tray is moved to movePos right after.
			for (int i = 0; i < 5; i++) {
				khuyentai [i].GetComponent<BoxCollider2D> ().enabled = false;
				niengrang [i].GetComponent<BoxCollider2D> ().enabled = false;
				phan [i].GetComponent<BoxCollider2D> ().enabled = false;
				son [i].GetComponent<BoxCollider2D> ().enabled = false;
				lens [i].GetComponent<BoxCollider2D> ().enabled = false;

				iTween.MoveTo (niengrang [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (phan [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (son [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (lens [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		yield return new WaitForSeconds (0.3f);


		// Each item slides to its movePos with a bounce, 0.2 s apart. An item's collider is
		// enabled as it arrives, so it can be picked before the rest land.
		for (int i = 0; i < khuyentai.Length; i++) {
			countKhay = 0;
			checkMoveRight = true;
			iTween.MoveTo (khuyentai [i].gameObject, iTween.Hash ("position", movePos [i].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.2f);
			SoundManager.Sound.actionSound.ItemMove ();
			khuyentai [i].GetComponent<BoxCollider2D> ().enabled = true;
		}

		yield return new WaitForSeconds (0.1f);

		// Icons become clickable again once the last item has been placed.
		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Puts earring countKhuyenTai on the princess. It records the choice in ThayDoCongChuaManager
	/// for later scenes, sets checkKhuyenTai and shows the photo button. After 1.5 s it resets the
	/// princess animation and tests for completion.
	/// </summary>
	public IEnumerator ThayKhuyenTai(){

		SoundManager.Sound.actionSound.KhenDep ();

		takePic.SetActive (true);
		// Saved globally so CheckCongChua-style restores elsewhere can show the same pick.
		ThayDoCongChuaManager.Thaydo.checkKhuyenTai = true;
		ThayDoCongChuaManager.Thaydo.countKhuyenTai = countKhuyenTai;

		checkKhuyenTai = true;

		GameObject click = Instantiate (clickEffect, khuyentai [countKhuyenTai].transform.position, Quaternion.identity);

		khuyentaiThay [countKhuyenTai].SetActive (true);
		effectKhuyenTai.SetActive (true);

		// Princess reaction state 3 is used when a bag is worn and 4 otherwise; state 0 restores
		// idle after the 1.5 s wait.
		if (ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 3);
		}

		if (!ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 4);
		}

		// Hides every other earring variant so only the chosen index stays visible.
		for (int i = 0; i < khuyentaiThay.Length; i++) {
			if (i != countKhuyenTai) {
				khuyentaiThay [i].SetActive (false);
			}
		}

		yield return new WaitForSeconds (1.5f);

		congchua.GetComponent<Animator> ().SetInteger ("state", 0);

		Destroy (click);

		effectKhuyenTai.SetActive (false);

		// Completion check repeated at the end of each Thay coroutine. The "level10" unlock is
		// written only when "level9" already equals 9, and the next button's Animator starts
		// either way.
		if (checkLens && checkKhuyenTai && checkPhan && checkSon && checkNiengRang) {
			if (PlayerPrefs.GetInt ("level9") == 9) {
				PlayerPrefs.SetInt ("level10", 10);
			}

			next.GetComponent<Animator> ().enabled = true;
		}
	}


	/// <summary>
	/// Braces version of the Icon pattern: countKhay becomes 1 and the four other trays are sent
	/// back.
	/// </summary>
	public IEnumerator IconNiengRang(){
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (false);

		Destroy (Instantiate (clickEffect, iconBot [1].transform.position, Quaternion.identity), 2f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = false;
			iconBot [i].GetComponent<Animator> ().enabled = true;

			if (i != 1) {
				iconBot [i].GetComponent<Animator> ().enabled = false;
				iTween.ScaleTo(iconBot [i].gameObject, new Vector3(1f,1f,1f), 0.1f);
			}
		}

		if (!checkKhayClick) {
			iTween.MoveTo (uiright.gameObject, iTween.Hash ("position", uiRightPos [0].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			checkKhayClick = true;
		}

		if (checkMoveRight && countKhay != 1) {

			for (int i = 0; i < 5; i++) {
				khuyentai [i].GetComponent<BoxCollider2D> ().enabled = false;
				niengrang [i].GetComponent<BoxCollider2D> ().enabled = false;
				phan [i].GetComponent<BoxCollider2D> ().enabled = false;
				son [i].GetComponent<BoxCollider2D> ().enabled = false;
				lens [i].GetComponent<BoxCollider2D> ().enabled = false;

				iTween.MoveTo (khuyentai [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (phan [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (son [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (lens [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		yield return new WaitForSeconds (0.3f);

		for (int i = 0; i < niengrang.Length; i++) {
			countKhay = 1;
			checkMoveRight = true;
			iTween.MoveTo (niengrang [i].gameObject, iTween.Hash ("position", movePos [i].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.2f);
			SoundManager.Sound.actionSound.ItemMove ();
			niengrang [i].GetComponent<BoxCollider2D> ().enabled = true;
		}

		yield return new WaitForSeconds (0.1f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Braces version of ThayKhuyenTai, using countNiengRang and niengrangThay.
	/// </summary>
	public IEnumerator ThayNiengRang(){

		SoundManager.Sound.actionSound.KhenDep ();

		takePic.SetActive (true);
		ThayDoCongChuaManager.Thaydo.checkNiengRang = true;
		ThayDoCongChuaManager.Thaydo.countNiengRang = countNiengRang;

		checkNiengRang = true;

		GameObject click = Instantiate (clickEffect, niengrang [countNiengRang].transform.position, Quaternion.identity);

		niengrangThay [countNiengRang].SetActive (true);

		// A spawned effect instance marks the braces instead of a fixed effect object. Both
		// spawned objects are destroyed after the 1.5 s wait.
		GameObject click2 = Instantiate (effect, niengrangThay [countNiengRang].transform.position, Quaternion.identity);

		if (ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 3);
		}

		if (!ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 4);
		}

		for (int i = 0; i < niengrangThay.Length; i++) {
			if (i != countNiengRang) {
				niengrangThay [i].SetActive (false);
			}
		}

		yield return new WaitForSeconds (1.5f);

		congchua.GetComponent<Animator> ().SetInteger ("state", 0);

		Destroy (click);
		Destroy (click2);

		if (checkLens && checkKhuyenTai && checkPhan && checkSon && checkNiengRang) {
			if (PlayerPrefs.GetInt ("level9") == 9) {
				PlayerPrefs.SetInt ("level10", 10);
			}
	
			next.GetComponent<Animator> ().enabled = true;
		}
	}


	/// <summary>
	/// Blush version of the Icon pattern: countKhay becomes 2 and the four other trays are sent
	/// back.
	/// </summary>
	public IEnumerator IconPhan(){
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (false);

		Destroy (Instantiate (clickEffect, iconBot [2].transform.position, Quaternion.identity), 2f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = false;
			iconBot [i].GetComponent<Animator> ().enabled = true;

			if (i != 2) {
				iconBot [i].GetComponent<Animator> ().enabled = false;
				iTween.ScaleTo(iconBot [i].gameObject, new Vector3(1f,1f,1f), 0.1f);
			}
		}

		if (!checkKhayClick) {
			iTween.MoveTo (uiright.gameObject, iTween.Hash ("position", uiRightPos [0].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			checkKhayClick = true;
		}

		if (checkMoveRight && countKhay != 2) {

			for (int i = 0; i < 5; i++) {
				khuyentai [i].GetComponent<BoxCollider2D> ().enabled = false;
				niengrang [i].GetComponent<BoxCollider2D> ().enabled = false;
				phan [i].GetComponent<BoxCollider2D> ().enabled = false;
				son [i].GetComponent<BoxCollider2D> ().enabled = false;
				lens [i].GetComponent<BoxCollider2D> ().enabled = false;

				iTween.MoveTo (khuyentai [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (niengrang [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (son [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (lens [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		yield return new WaitForSeconds (0.3f);

		for (int i = 0; i < phan.Length; i++) {
			countKhay = 2;
			checkMoveRight = true;
			iTween.MoveTo (phan [i].gameObject, iTween.Hash ("position", movePos [i].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.2f);
			SoundManager.Sound.actionSound.ItemMove ();
			phan [i].GetComponent<BoxCollider2D> ().enabled = true;
		}

		yield return new WaitForSeconds (0.1f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Blush version of ThayKhuyenTai, using countPhan, phanThay and the effectPhan glow.
	/// </summary>
	public IEnumerator ThayPhan(){

		SoundManager.Sound.actionSound.KhenDep ();

		takePic.SetActive (true);
		ThayDoCongChuaManager.Thaydo.checkPhan = true;
		ThayDoCongChuaManager.Thaydo.countPhan = countPhan;

		checkPhan = true;

		GameObject click = Instantiate (clickEffect, phan [countPhan].transform.position, Quaternion.identity);

		phanThay [countPhan].SetActive (true);
		effectPhan.SetActive (true);

		if (ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 3);
		}

		if (!ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 4);
		}
		for (int i = 0; i < phanThay.Length; i++) {
			if (i != countPhan) {
				phanThay [i].SetActive (false);
			}
		}

		yield return new WaitForSeconds (1.5f);

		congchua.GetComponent<Animator> ().SetInteger ("state", 0);

		Destroy (click);

		effectPhan.SetActive (false);

		if (checkLens && checkKhuyenTai && checkPhan && checkSon && checkNiengRang) {
			if (PlayerPrefs.GetInt ("level9") == 9) {
				PlayerPrefs.SetInt ("level10", 10);
			}

			next.GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// Lipstick version of the Icon pattern, with countKhay 3.
	/// </summary>
	public IEnumerator IconSon(){
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (false);

		Destroy (Instantiate (clickEffect, iconBot [3].transform.position, Quaternion.identity), 2f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = false;
			iconBot [i].GetComponent<Animator> ().enabled = true;

			if (i != 3) {
				iconBot [i].GetComponent<Animator> ().enabled = false;
				iTween.ScaleTo(iconBot [i].gameObject, new Vector3(1f,1f,1f), 0.1f);
			}
		}

		if (!checkKhayClick) {
			iTween.MoveTo (uiright.gameObject, iTween.Hash ("position", uiRightPos [0].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			checkKhayClick = true;
		}

		if (checkMoveRight && countKhay != 3) {

			for (int i = 0; i < 5; i++) {
				khuyentai [i].GetComponent<BoxCollider2D> ().enabled = false;
				niengrang [i].GetComponent<BoxCollider2D> ().enabled = false;
				phan [i].GetComponent<BoxCollider2D> ().enabled = false;
				son [i].GetComponent<BoxCollider2D> ().enabled = false;
				lens [i].GetComponent<BoxCollider2D> ().enabled = false;

				iTween.MoveTo (khuyentai [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (phan [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (niengrang [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (lens [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		yield return new WaitForSeconds (0.3f);

		for (int i = 0; i < son.Length; i++) {
			countKhay = 3;
			checkMoveRight = true;
			iTween.MoveTo (son [i].gameObject, iTween.Hash ("position", movePos [i].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.2f);
			SoundManager.Sound.actionSound.ItemMove ();
		}

		// Lipstick colliders are enabled in one pass after all items have landed, not per item as
		// in the other trays.
		for (int i = 0; i < son.Length; i++) {
			son [i].GetComponent<BoxCollider2D> ().enabled = true;
		}

		yield return new WaitForSeconds (0.1f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Applies lipstick countSon with a 3 s brush animation. During the animation the dark variant
	/// of the current lipstick is shown. Afterward the chosen lipstick's variant replaces it and
	/// curCountSon is updated.
	/// </summary>
	public IEnumerator ThaySon(){

		SoundManager.Sound.actionSound.Click ();

		takePic.SetActive (true);
		ThayDoCongChuaManager.Thaydo.checkSon = true;
		ThayDoCongChuaManager.Thaydo.countSon = countSon;
		
		checkSon = true;

		GameObject click = Instantiate (clickEffect, son [countSon].transform.position, Quaternion.identity);

		// toSon[countSon] is the brush animation. The tray item's sprite is hidden meanwhile, and
		// every lipstick and icon collider is turned off so no other choice can interrupt the
		// swap.
		toSon [countSon].SetActive (true);
		toSon [countSon].GetComponent<Animator> ().enabled = true;

		// Example: curCountSon 4 and countSon 1. sonngamThay[4] is shown and sonhaThay[4] hidden;
		// after 3 s sonngamThay[4] is hidden, sonhaThay[1] shown and curCountSon becomes 1.
		sonngamThay [curCountSon].SetActive (true);
		sonhaThay [curCountSon].SetActive (false);

		son [countSon].GetComponent<SpriteRenderer> ().enabled = false;

		for (int i = 0; i < son.Length; i++) {
			son [i].GetComponent<BoxCollider2D> ().enabled = false;
		}

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = false;
		}

		// Must match the brush animation's length. The swap below runs only after this wait.
		yield return new WaitForSeconds (3f);

		toSon [countSon].GetComponent<Animator> ().enabled = false;

		SoundManager.Sound.actionSound.KhenDep ();

		sonngamThay [curCountSon].SetActive (false);
		sonhaThay [countSon].SetActive (true);
		toSon [countSon].SetActive (false);

		// Must follow the swap so the next ThaySon hides this lipstick rather than the one before
		// it.
		curCountSon = countSon;

		yield return new WaitForSeconds (0.2f);

		son [countSon].GetComponent<SpriteRenderer> ().enabled = true;

		// Lipstick items return 0.2 s after the swap and icons 0.3 s later, then the effect and
		// completion check run.
		for (int i = 0; i < son.Length; i++) {
			son [i].GetComponent<BoxCollider2D> ().enabled = true;
		}

		yield return new WaitForSeconds (0.3f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}


		Destroy (Instantiate (effect, sonhaThay [countSon].transform.position, Quaternion.identity), 3f);

		Destroy (click);

		if (checkLens && checkKhuyenTai && checkPhan && checkSon && checkNiengRang) {
			if (PlayerPrefs.GetInt ("level9") == 9) {
				PlayerPrefs.SetInt ("level10", 10);
			}

			next.GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// Lenses version of the Icon pattern, with countKhay 4.
	/// </summary>
	public IEnumerator IconLens(){
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (false);

		Destroy (Instantiate (clickEffect, iconBot [4].transform.position, Quaternion.identity), 2f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = false;
			iconBot [i].GetComponent<Animator> ().enabled = true;

			if (i != 4) {
				iconBot [i].GetComponent<Animator> ().enabled = false;
				iTween.ScaleTo(iconBot [i].gameObject, new Vector3(1f,1f,1f), 0.1f);
			}
		}

		if (!checkKhayClick) {
			iTween.MoveTo (uiright.gameObject, iTween.Hash ("position", uiRightPos [0].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			checkKhayClick = true;
		}

		// Here the earrings, blush, lipstick and braces trays are sent back, since lenses are
		// about to come out.
		if (checkMoveRight && countKhay != 4) {

			for (int i = 0; i < 5; i++) {
				khuyentai [i].GetComponent<BoxCollider2D> ().enabled = false;
				niengrang [i].GetComponent<BoxCollider2D> ().enabled = false;
				phan [i].GetComponent<BoxCollider2D> ().enabled = false;
				son [i].GetComponent<BoxCollider2D> ().enabled = false;
				lens [i].GetComponent<BoxCollider2D> ().enabled = false;

				iTween.MoveTo (khuyentai [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (phan [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (son [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.MoveTo (niengrang [i].gameObject, iTween.Hash ("position", backPos [i].position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		yield return new WaitForSeconds (0.3f);

		for (int i = 0; i < lens.Length; i++) {
			countKhay = 4;
			checkMoveRight = true;
			iTween.MoveTo (lens [i].gameObject, iTween.Hash ("position", movePos [i].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.2f);
			SoundManager.Sound.actionSound.ItemMove ();
			lens [i].GetComponent<BoxCollider2D> ().enabled = true;
		}

		yield return new WaitForSeconds (0.1f);

		for (int i = 0; i < iconBot.Length; i++) {
			iconBot [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Lenses version of ThayKhuyenTai, using countLen, lensThay and the effectLen glow.
	/// </summary>
	public IEnumerator ThayLens(){

		SoundManager.Sound.actionSound.KhenDep ();

		takePic.SetActive (true);
		ThayDoCongChuaManager.Thaydo.checkLens = true;
		ThayDoCongChuaManager.Thaydo.countLen = countLen;
		
		checkLens = true;

		GameObject click = Instantiate (clickEffect, lens [countLen].transform.position, Quaternion.identity);

		lensThay [countLen].SetActive (true);

		effectLen.SetActive (true);

		for (int i = 0; i < lensThay.Length; i++) {
			if (i != countLen) {
				lensThay [i].SetActive (false);
			}
		}

		if (ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 3);
		}

		if (!ThayDoCongChuaManager.Thaydo.checkTui) {
			congchua.GetComponent<Animator> ().SetInteger ("state", 4);
		}

		yield return new WaitForSeconds (1.5f);

		congchua.GetComponent<Animator> ().SetInteger ("state", 0);

		Destroy (click);

		effectLen.SetActive (false);

		if (checkLens && checkKhuyenTai && checkPhan && checkSon && checkNiengRang) {
			if (PlayerPrefs.GetInt ("level9") == 9) {
				PlayerPrefs.SetInt ("level10", 10);
			}

			next.GetComponent<Animator> ().enabled = true;
		}
	}


	/// <summary>
	/// Photo button handler. It hides the button and the display UI, captures the screen, then
	/// grows the photo frame.
	/// </summary>
	public IEnumerator TakePic(){
		takePic.GetComponent<BoxCollider2D> ().enabled = false;
		takePic.GetComponent<SpriteRenderer> ().enabled = false;

		SoundManager.Sound.actionSound.TakePhoto ();

		// The 0.1 s waits let a frame render without the UI before TakePicture captures it and
		// before the frame is drawn.
		display.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		TakePicture.Take.CaptureScreen ();
		yield return new WaitForSeconds (0.1f);

		background.SetActive (true);

		// The frame grows to 1.3 over 1 s. Save and exit are enabled only after that, so they
		// cannot be pressed mid-animation.
		khunghinh.SetActive (true);
		iTween.ScaleTo (khunghinh.gameObject, new Vector3 (1.3f, 1.3f, 1.3f), 1f);

		yield return new WaitForSeconds (1f);

		savePic.GetComponent<BoxCollider2D> ().enabled = true;
		exitPic.GetComponent<BoxCollider2D> ().enabled = true;
	}

	public IEnumerator SavePic(){

		// Both branches call TakePicture.Take.save(). While any category is unfinished, this
		// closes the frame and restores the UI. When all five are done, the branch below runs the
		// finish sequence.
		if (!checkKhuyenTai || !checkNiengRang || !checkLens || !checkSon || !checkPhan) {
			SoundManager.Sound.actionSound.SuccessAction ();

			display.SetActive (true);
			setting.SetActive (true);
			next.SetActive (true);

			// Save and exit go unclickable as the frame shrinks to zero. The photo button is then
			// restored for another shot.
			savePic.GetComponent<BoxCollider2D> ().enabled = false;
			exitPic.GetComponent<BoxCollider2D> ().enabled = false;

			iTween.ScaleTo (khunghinh.gameObject, Vector3.zero, 1f);

			takePic.GetComponent<SpriteRenderer> ().enabled = true;
			takePic.GetComponent<BoxCollider2D> ().enabled = true;

			background.SetActive (false);

			TakePicture.Take.save ();
		} else if (checkKhuyenTai && checkNiengRang && checkLens && checkSon && checkPhan) {
			// Unlike the other branch, next stays hidden and the frame closes into the same Stick
			// and FinishDone sequence that Next uses.
			SoundManager.Sound.actionSound.SuccessAction ();

			display.SetActive (false);
			setting.SetActive (false);

			next.GetComponent<BoxCollider2D> ().enabled = false;
			next.GetComponent<SpriteRenderer> ().enabled = false;

			background.SetActive (true);

			iTween.ScaleTo (khunghinh.gameObject, Vector3.zero, 1f);

			TakePicture.Take.save ();

			StartCoroutine(CheckList.StickList.Stick());
			yield return new WaitForSeconds(4f);
			StartCoroutine(FinishLevel.Finish.FinishDone());
		}
	}

	/// <summary>
	/// Closes the photo frame without saving. It restores the UI exactly as SavePic's unfinished
	/// branch does, minus the save call and with a click sound.
	/// </summary>
	public void ExitPic(){

		SoundManager.Sound.actionSound.Click ();

		display.SetActive (true);
		setting.SetActive (true);
		next.SetActive (true);

		savePic.GetComponent<BoxCollider2D> ().enabled = false;
		exitPic.GetComponent<BoxCollider2D> ().enabled = false;

		iTween.ScaleTo (khunghinh.gameObject, Vector3.zero, 1f);

		takePic.GetComponent<SpriteRenderer> ().enabled = true;
		takePic.GetComponent<BoxCollider2D> ().enabled = true;

		background.SetActive (false);
	}
}
