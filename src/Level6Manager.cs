/*
 * Runs one level scene from intro to finish. An intro opens a box and slides three tool trays in.
 * Picking a tray brings out its tool, and the tool's task ends when its marks are cleared. Once
 * all three tasks are done, TayRuaDone swaps the tool trays for three dress trays. Each dress tray
 * opens a scroll list through ScrollManager, and picking an entry shows one matching piece; the
 * three picks start the next button's animation and can write the next level's PlayerPrefs key.
 * The private check flags are the shared state: the tool flags gate the dress stage, the dress
 * flags gate the finish, and checkChange marks an open list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Scene objects are addressed by fixed index. KhayMove[0] is the intro tray, [1]-[3] are tool
/// trays, [4]-[6] are dress trays, [7]-[9] are the tools and [10] is moved once in the intro.
/// KhayPos[1]-[3] are the three on-screen tray slots, [4]-[6] are parking slots, [9] is where the
/// chosen tool sits and [10] is where the other tools go.
/// </summary>
public class Level6Manager : MonoBehaviour {
	//Khay
	public GameObject[] KhayMove;
	//Thao tac 1
	public GameObject[] quanao;
	/// <summary>
	/// Worn pieces parallel to quanao; QuanThay keeps only the entry at countQuanAo active, so both
	/// arrays must share indexes.
	/// </summary>
	public GameObject[] quanaoThay;
	//Thao tac 2
	public GameObject[] giay;
	/// <summary>
	/// Parallel to giay by index, kept to one active entry by GiayThay.
	/// </summary>
	public GameObject[] giayThay;
	//Thao tac 3
	public GameObject[] no;
	/// <summary>
	/// Parallel to no by index, kept to one active entry by NoThay.
	/// </summary>
	public GameObject[] noThay;
	//Thao tac 4
	public GameObject[] vetnut;
	/// <summary>
	/// Six marks split by index: KhanClick arms [0]-[2] and ChoiClick arms [3]-[5].
	/// </summary>
	public GameObject[] vetban;
	//Mui ten vet bam, vet nut
	public GameObject[] vetnutArrow;
	/// <summary>
	/// Arrow hints parallel to vetnut and vetban, shown and hidden together with the matching
	/// colliders.
	/// </summary>
	public GameObject[] vetbanArrow;
	//Background
	public GameObject background;
	//Next
	public GameObject next;
	//Tay huong dan
	public GameObject tayhuongdan;
	//Effect
	public GameObject clickEffect;
	/// <summary>
	/// Larger effect spawned on completed steps and destroyed after 3 or 4 seconds, while
	/// clickEffect copies live 2 seconds.
	/// </summary>
	public GameObject effect;
	//Vi tri khay
	public Transform[] KhayPos;
	//Rang
	public GameObject rang;
	public GameObject canvas;
	public GameObject ok;
	public GameObject setting;
	public GameObject hoprang;
	public GameObject naphop;
	public GameObject ranghop;
	public GameObject soundOn;
	public GameObject soundOff;
	/// <summary>
	/// Tool tray clicked last (1, 2 or 3). Each tray coroutine compares it again after its 0.5 s
	/// wait before showing the tool hint.
	/// </summary>
	public int countKhay;
	/// <summary>
	/// Index into quanao and quanaoThay. This class never assigns it, so the code that sets it must
	/// keep it inside both arrays.
	/// </summary>
	public int countQuanAo;
	public int countGiay;
	/// <summary>
	/// Index into no and noThay, used the same way as countQuanAo.
	/// </summary>
	public int countNo;

	/// <summary>
	/// Cached PlayerPrefs "level7"; the value 7 switches NextLevel7 from hint mode to
	/// finish-or-leave mode.
	/// </summary>
	private int level7;
	/// <summary>
	/// Set by Skip before its first yield so Intro stops before playing its own second half.
	/// </summary>
	private bool checkSkip;

	/// <summary>
	/// Tool task flags, set by LauVetBan, QuetVetBan and DoKeo and never cleared; all three true
	/// lets TayRuaDone bring in the dress trays.
	/// </summary>
	private bool checkKhan;
	private bool checkChoi;
	private bool checkKeo;
	/// <summary>
	/// Dress flags, set by QuanThay, NoThay and GiayThay; all three true enables the finish in
	/// NextLevel7.
	/// </summary>
	private bool checkQuan;
	private bool checkGiay;
	private bool checkNo;

	/// <summary>
	/// True while a picker list is open. The click coroutines set it, OKClick clears it, and
	/// NextLevel7 reads it to close a list before pointing at a tray.
	/// </summary>
	private bool checkChange;

	// Use this for initialization
	void Start () {

		PlayerPrefs.SetInt ("LoadLoad", 2);

		// Background music switches to clip 2 and restarts, so BgSoundManager.BgSound must already
		// exist when this scene starts.
		BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip [2];
		BgSoundManager.BgSound.audioSource.Play ();

		// The sound icons mirror SoundManager's mute flag so the toggle shows the current state on
		// entry.
		if (SoundManager.Sound.checkSoundOff == true) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		} else if (SoundManager.Sound.checkSoundOff == false) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}

		FinishLevel.Finish.countThaoTac = 8;

		// A player who already unlocked level 7 gets a clickable next button at once, without
		// redoing the dress stage.
		level7 = PlayerPrefs.GetInt("level7");
		//bien luu level nguoi choi dang choi
		PlayerPrefs.SetInt ("nowplay", 6);
		if (level7 == 7) {
			next.GetComponent<BoxCollider2D>().enabled=true;
		}
		// Both coroutines run in parallel; Cuoi has no exit and lasts as long as this component
		// runs.
		StartCoroutine (Intro ());
		StartCoroutine (Cuoi());

	}

	//Tong bai ket thuc
	IEnumerator Cuoi()
	{
		// Plays ChoLau every 10 seconds for the whole scene. Unity stops the loop only when this
		// object is disabled or destroyed.
		while (true) {

			yield return new WaitForSeconds(10);
			SoundManager.Sound.actionSound.ChoLau();
		}
	}

	/// <summary>
	/// Handler for the next button. It rereads "level7" because QuanThay, GiayThay or NoThay may
	/// have written it during this scene, then waits 0.1 s before deciding.
	/// </summary>
	public IEnumerator NextLevel7()
	{
		level7 = PlayerPrefs.GetInt("level7");
		yield return new WaitForSeconds(0.1f);
		if (level7 == 7) {
			// In the unlocked case, any missing dress pick leaves the scene instead of finishing.
			// For example, outfit and shoes chosen but checkNo false loads "LoadLevel".
			if (!checkNo || !checkGiay || !checkQuan) {
				Application.LoadLevel ("LoadLevel");
			}
			else if(checkNo==true && checkGiay==true && checkQuan==true)
			{
				// Finish: the menu, next button, picker canvas and every tray are hidden so
				// nothing can be clicked while the finish plays.
				ok.SetActive(false);
				background.SetActive(true);
				setting.SetActive (false);
				next.GetComponent<BoxCollider2D>().enabled=false;
				next.GetComponent<SpriteRenderer>().enabled=false;
				canvas.SetActive (false);
				for (int i = 0; i < KhayMove.Length; i++) {
					KhayMove [i].SetActive (false);
				}
				StartCoroutine (CheckList.StickList.Stick());
				// The 4 s pause gives Stick time to play before FinishDone starts.
				yield return new WaitForSeconds (4);
				StartCoroutine (FinishLevel.Finish.FinishDone());

			}
		} else if(level7!=7)
		{
			//Huong dan keo rang
			if (checkKeo == false) {
				// Each unfinished task moves the hand, and later assignments overwrite earlier
				// ones, so the hand ends on the lowest unfinished tray. For example, with khan
				// done and choi and keo pending, the hand goes to KhayMove[3] and then to
				// KhayMove[2].
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = KhayMove [3].transform.position;
			}
			//Huong dan xa minh
			if (checkChoi == false) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = KhayMove [2].transform.position;
			}
			//Huong dan cho rang
			if (checkKhan == false) {
				tayhuongdan.SetActive (true);
				tayhuongdan.transform.position = KhayMove [1].transform.position;
			}
			//Lam du 3 buoc (khan, choi, keo
			if (checkKhan == true && checkChoi == true && checkKeo == true) {
				//Soi day ao
				if (checkNo == false) {
					//Dan tu che bai truoc
					if(checkChange == true)
					{
						// A picker list is still open, so close it and bring the dress trays back;
						// the hand points at the slot each tray returns to.
						StartCoroutine (OKClick ());
					}
					// Same overwrite rule for the dress trays: the hand ends on KhayMove[4]'s slot if
					// the outfit is unpicked, else [5]'s, else [6]'s.
					tayhuongdan.SetActive (true);
					tayhuongdan.transform.position = KhayPos [3].position;
				}
				//Soi tat than
				if (checkGiay == false) {
					//Dan tu che bai truoc
					if(checkChange == true)
					{
						// OKClick clears checkChange before its first yield. So if an earlier
						// branch already started it, this test is false and the list is not closed
						// twice.
						StartCoroutine (OKClick ());
					}
					tayhuongdan.SetActive (true);
					tayhuongdan.transform.position = KhayPos [2].position;
				}
				//Soi cai ao
				if (checkQuan == false) {
					//Dan tu che bai truoc
					if(checkChange == true)
					{
						StartCoroutine (OKClick ());
					}
					tayhuongdan.SetActive (true);
					tayhuongdan.transform.position = KhayPos [1].position;
				} 
				else if(checkNo==true && checkGiay==true && checkQuan==true)
				{
					ok.SetActive(false);
					background.SetActive(true);
					setting.SetActive (false);
					next.GetComponent<BoxCollider2D>().enabled=false;
					next.GetComponent<SpriteRenderer>().enabled=false;
					canvas.SetActive (false);
					for (int i = 0; i < KhayMove.Length; i++) {
						KhayMove [i].SetActive (false);
					}
					StartCoroutine (CheckList.StickList.Stick());
					// Same 4 s pause as in the unlocked branch, so both finish paths take the same
					// time.
					yield return new WaitForSeconds (4);
					StartCoroutine (FinishLevel.Finish.FinishDone());

				}
			}
		}

	}
		
	//Intro
	IEnumerator Intro()
	{
		// The menu and next button stay hidden during the intro so they cannot interrupt it; tray
		// 0 takes 1 s to reach the centre slot.
		setting.SetActive (false);
		next.SetActive (false);
		background.SetActive (true);
		iTween.MoveTo(KhayMove[0].gameObject,iTween.Hash("position",KhayPos[0].position,"time",1,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (1);

		//Hien thi ban tay, dua hop ra giua
		if (checkSkip == false) {
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[8];
			SoundManager.Sound.actionSound.actionSource.Play ();
			yield return new WaitForSeconds (6);
			// Checked again because Skip may be pressed during the 6 s voice wait; without this
			// check both coroutines would play the box sequence.
			if(checkSkip==false)
			{
				setting.SetActive (true);
				next.SetActive (true);
				background.SetActive (false);
				// Tray 0 leaves in 0.3 s and the box then slides in; the fixed world coordinates
				// here and below place it for this scene's camera.
				iTween.MoveTo(KhayMove[0].gameObject,iTween.Hash("position",KhayPos[8].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
				yield return new WaitForSeconds (0.3f);
				iTween.MoveTo(hoprang.gameObject,iTween.Hash("position",new Vector3(-1.27f,-4.12f),"time",1,"easetype",iTween.EaseType.easeOutCirc));
				yield return new WaitForSeconds (0.5f);
				SoundManager.Sound.actionSound.ItemMove ();
				yield return new WaitForSeconds (0.5f);
				// The lid animator runs for three seconds, with one DapHop sound per second, and
				// is then switched off so the lid can be tweened.
				naphop.GetComponent<Animator>().enabled=true;
				SoundManager.Sound.actionSound.DapHop ();
				yield return new WaitForSeconds (1);
				SoundManager.Sound.actionSound.DapHop ();
				yield return new WaitForSeconds (1);
				SoundManager.Sound.actionSound.DapHop ();
				yield return new WaitForSeconds (1);
				naphop.GetComponent<Animator>().enabled=false;
				iTween.MoveTo(naphop.gameObject,iTween.Hash("position",new Vector3(-2,0,0),"time",1,"easetype",iTween.EaseType.easeInSine));
				yield return new WaitForSeconds (1.5f);
				SoundManager.Sound.actionSound.ItemMove ();
				// The lid leaves in two moves: 1 s to (-2,0,0), a 1.5 s pause, then 0.3 s to
				// (-4,2,0).
				iTween.MoveTo(naphop.gameObject,iTween.Hash("position",new Vector3(-4,2,0),"time",0.3f,"easetype",iTween.EaseType.easeInSine));
				yield return new WaitForSeconds (0.3f);
				ranghop.GetComponent<Animator>().enabled=true;
				// ranghop follows the scene's iTweenPath named "rangbay" while growing to unit
				// scale; both tweens take 2 s and the wait below matches them.
				iTween.MoveTo(ranghop.gameObject,iTween.Hash("path",iTweenPath.GetPath("rangbay"),"time",2,"easetype",iTween.EaseType.easeInSine));
				iTween.ScaleTo(ranghop.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",2,"easetype",iTween.EaseType.easeInSine));
				SoundManager.Sound.actionSound.ZoomOut ();
				yield return new WaitForSeconds (2);
				SoundManager.Sound.actionSound.SuccessAction ();
				iTween.MoveTo(hoprang.gameObject,iTween.Hash("position",new Vector3(-5,-4,0),"time",0.3f,"easetype",iTween.EaseType.easeInSine));
				// The flying copy is replaced by rang at the same moment the box slides out, so
				// only one copy is visible.
				ranghop.SetActive(false);
				rang.SetActive(true);
				yield return new WaitForSeconds (0.3f);
				SoundManager.Sound.actionSound.ItemMove ();
				iTween.MoveTo(KhayMove[10].gameObject,iTween.Hash("position",KhayPos[7].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
				yield return new WaitForSeconds (0.3f);
				// The trays start 0.3 s apart while each tween lasts 1 s, so their motions overlap
				// into a staggered slide.
				iTween.MoveTo(KhayMove[1].gameObject,iTween.Hash("position",KhayPos[1].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
				yield return new WaitForSeconds (0.3f);
				SoundManager.Sound.actionSound.ItemMove ();
				iTween.MoveTo(KhayMove[2].gameObject,iTween.Hash("position",KhayPos[2].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
				yield return new WaitForSeconds (0.3f);
				SoundManager.Sound.actionSound.ItemMove ();
				iTween.MoveTo(KhayMove[3].gameObject,iTween.Hash("position",KhayPos[3].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
				yield return new WaitForSeconds (0.3f);
				SoundManager.Sound.actionSound.ItemMove ();
				// 0.7 s more lets the last 1 s tween finish (0.3 + 0.7) before the trays become
				// clickable.
				yield return new WaitForSeconds (0.7f);
				KhayMove[1].GetComponent<BoxCollider2D>().enabled=true;
				KhayMove[2].GetComponent<BoxCollider2D>().enabled=true;
				KhayMove[3].GetComponent<BoxCollider2D>().enabled=true;
			}

		}
	}

	//Skip
	public IEnumerator Skip()
	{
		// Reachable during the intro; it plays the same steps as Intro's second half, so both
		// paths end with the same layout and enabled trays.
		setting.SetActive (true);
		next.SetActive (true);
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[0];
		SoundManager.Sound.actionSound.actionSource.Pause ();
		SoundManager.Sound.actionSound.Click ();
		// Set before the first yield so Intro sees it at its next check.
		checkSkip = true;
		background.SetActive (false);
		iTween.MoveTo(KhayMove[0].gameObject,iTween.Hash("position",KhayPos[8].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(hoprang.gameObject,iTween.Hash("position",new Vector3(-1.27f,-4.12f),"time",1,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.5f);
		SoundManager.Sound.actionSound.ItemMove ();
		yield return new WaitForSeconds (0.5f);
		naphop.GetComponent<Animator>().enabled=true;
		SoundManager.Sound.actionSound.DapHop ();
		yield return new WaitForSeconds (1);
		SoundManager.Sound.actionSound.DapHop ();
		yield return new WaitForSeconds (1);
		SoundManager.Sound.actionSound.DapHop ();
		yield return new WaitForSeconds (1);
		naphop.GetComponent<Animator>().enabled=false;
		iTween.MoveTo(naphop.gameObject,iTween.Hash("position",new Vector3(-2,0,0),"time",1,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (1.5f);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(naphop.gameObject,iTween.Hash("position",new Vector3(-4,2,0),"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		ranghop.GetComponent<Animator>().enabled=true;
		iTween.MoveTo(ranghop.gameObject,iTween.Hash("path",iTweenPath.GetPath("rangbay"),"time",2,"easetype",iTween.EaseType.easeInSine));
		iTween.ScaleTo(ranghop.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",2,"easetype",iTween.EaseType.easeInSine));
		SoundManager.Sound.actionSound.ZoomOut ();
		yield return new WaitForSeconds (2);
		SoundManager.Sound.actionSound.SuccessAction ();
		iTween.MoveTo(hoprang.gameObject,iTween.Hash("position",new Vector3(-5,-4,0),"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		ranghop.SetActive(false);
		rang.SetActive(true);
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[10].gameObject,iTween.Hash("position",KhayPos[7].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(KhayMove[1].gameObject,iTween.Hash("position",KhayPos[1].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[2].gameObject,iTween.Hash("position",KhayPos[2].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[3].gameObject,iTween.Hash("position",KhayPos[3].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
		yield return new WaitForSeconds (0.7f);
		KhayMove[1].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove[2].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove[3].GetComponent<BoxCollider2D>().enabled=true;
	}

	//Click khay khan bong
	public IEnumerator KhayKhan()
	{
		// The highlight is chosen by scale: the picked tray grows to 1.2 and the other two shrink
		// to 0.9, all over 0.3 s.
		SoundManager.Sound.actionSound.Click ();
		countKhay = 1;
		Destroy (Instantiate (clickEffect, KhayMove [1].transform.position, Quaternion.identity), 2);
		tayhuongdan.SetActive(false);
		iTween.ScaleTo(KhayMove [1].gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(KhayMove [2].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(KhayMove [3].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		// Tray colliders stay off for the 0.5 s of motion so a second tray click cannot start
		// overlapping tweens.
		KhayMove [1].GetComponent<BoxCollider2D>().enabled=false;
		KhayMove [2].GetComponent<BoxCollider2D>().enabled=false;
		KhayMove [3].GetComponent<BoxCollider2D>().enabled=false;
		// The two other tools move to KhayPos[10] while this tray's tool KhayMove[7] moves to
		// KhayPos[9], so only one tool sits in the work slot.
		iTween.MoveTo(KhayMove [8].gameObject, iTween.Hash ("position", KhayPos [10].position, "time", 0.3f, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove [9].gameObject, iTween.Hash ("position", KhayPos [10].position, "time", 0.3f, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove [7].gameObject, iTween.Hash ("position", KhayPos [9].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.5f);
		// The hint and the tool's collider are given only if this tray is still the last one
		// picked and its task is unfinished; after LauVetBan the tool is not armed again.
		if (countKhay == 1 && checkKhan==false) {
			tayhuongdan.SetActive (true);
			tayhuongdan.transform.position = KhayMove [7].transform.position;
			yield return new WaitForSeconds (0.1f);
			// The tool becomes clickable 0.1 s after the hand appears.
			KhayMove [7].GetComponent<BoxCollider2D> ().enabled = true;
		}
		// Tray colliders come back whether or not the tool was armed, so the player can switch
		// trays at any time.
		KhayMove [1].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove [2].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove [3].GetComponent<BoxCollider2D>().enabled=true;
	}

	//Click khay choi xa
	public IEnumerator KhayChoi()
	{
		SoundManager.Sound.actionSound.Click ();
		// Same steps as KhayKhan, with tray 2 highlighted and tool KhayMove[8] brought to
		// KhayPos[9].
		countKhay = 2;
		Destroy (Instantiate (clickEffect, KhayMove [2].transform.position, Quaternion.identity), 2);
		tayhuongdan.SetActive(false);
		iTween.ScaleTo(KhayMove [2].gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(KhayMove [1].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(KhayMove [3].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		KhayMove [1].GetComponent<BoxCollider2D>().enabled=false;
		KhayMove [2].GetComponent<BoxCollider2D>().enabled=false;
		KhayMove [3].GetComponent<BoxCollider2D>().enabled=false;
		iTween.MoveTo(KhayMove [8].gameObject, iTween.Hash ("position", KhayPos [9].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveTo(KhayMove [7].gameObject, iTween.Hash ("position", KhayPos [10].position, "time", 0.3f, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove [9].gameObject, iTween.Hash ("position", KhayPos [10].position, "time", 0.3f, "easetype", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.5f);
		if (countKhay == 2 && checkChoi==false) {
			tayhuongdan.SetActive (true);
			tayhuongdan.transform.position = KhayMove [8].transform.position;
			yield return new WaitForSeconds (0.1f);
			KhayMove [8].GetComponent<BoxCollider2D> ().enabled = true;
		}
		KhayMove [1].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove [2].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove [3].GetComponent<BoxCollider2D>().enabled=true;
	}

	//Click khay keo ruou
	public IEnumerator KhayKeo()
	{
		SoundManager.Sound.actionSound.Click ();
		// Same steps as KhayKhan, with tray 3 highlighted and tool KhayMove[9] brought to
		// KhayPos[9].
		countKhay = 3;
		Destroy (Instantiate (clickEffect, KhayMove [3].transform.position, Quaternion.identity), 2);
		tayhuongdan.SetActive(false);
		iTween.ScaleTo(KhayMove [3].gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(KhayMove [1].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(KhayMove [2].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f),"time",0.3f,"easetype",iTween.EaseType.easeOutCirc));
		KhayMove [1].GetComponent<BoxCollider2D>().enabled=false;
		KhayMove [2].GetComponent<BoxCollider2D>().enabled=false;
		KhayMove [3].GetComponent<BoxCollider2D>().enabled=false;
		iTween.MoveTo(KhayMove [9].gameObject, iTween.Hash ("position", KhayPos [9].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveTo(KhayMove [7].gameObject, iTween.Hash ("position", KhayPos [10].position, "time", 0.3f, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove [8].gameObject, iTween.Hash ("position", KhayPos [10].position, "time", 0.3f, "easetype", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.5f);
		if (countKhay == 3 && checkKeo==false) {
			tayhuongdan.SetActive (true);
			tayhuongdan.transform.position = KhayMove [9].transform.position;
			yield return new WaitForSeconds (0.1f);
			KhayMove [9].GetComponent<BoxCollider2D> ().enabled = true;
		}
		KhayMove [1].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove [2].GetComponent<BoxCollider2D>().enabled=true;
		KhayMove [3].GetComponent<BoxCollider2D>().enabled=true;
	}
		
	//Cha bam khan bong
	public void KhanClick()
	{
		// Using tool KhayMove[7] locks every tray and tool, so only marks vetban[0]-[2] accept
		// input until the task ends or is undone.
		SoundManager.Sound.actionSound.Click ();
		Destroy (Instantiate (clickEffect, KhayMove [7].transform.position, Quaternion.identity), 2);
		tayhuongdan.SetActive(false);
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		for (int i = 0; i < 3; i++) {
			vetban [i].GetComponent<BoxCollider2D>().enabled = true;
			vetbanArrow [i].SetActive (true);
		}
	}

	public IEnumerator MoveBackKhan()
	{
		// Undoes KhanClick: the marks are disarmed and the tool returns to the work slot in 0.3 s
		// before input comes back.
		KhayMove [7].GetComponent<BoxCollider2D>().enabled=false;
		SoundManager.Sound.actionSound.ZoomIn ();
		for (int i = 0; i < 3; i++) {
			vetban [i].GetComponent<BoxCollider2D>().enabled = false;
			vetbanArrow [i].SetActive (false);
		}
		iTween.MoveTo(KhayMove[7].gameObject,iTween.Hash("position",KhayPos[9].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		// The hand is shown where it was last placed, which KhayKhan set to this tool.
		tayhuongdan.SetActive(true);
		KhayMove [7].GetComponent<BoxCollider2D>().enabled=true;
		// Every KhayMove collider is enabled again, including the trays locked by KhanClick.
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	//Lau vet ban
	public IEnumerator LauVetBan()
	{
		// The flag is set before TayRuaDone starts, because that coroutine reads it to tell
		// whether all three tasks are done.
		SoundManager.Sound.actionSound.KhenLamDung ();
		checkKhan = true;
		for (int i = 0; i < 3; i++) {
			vetban [i].SetActive (false);
		}
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		// The 4 s effect plays on rang. After a 0.1 s pause the used tool is hidden, so its tray
		// can no longer arm it.
		Destroy (Instantiate (effect, rang.transform.position, Quaternion.identity), 4);
		yield return new WaitForSeconds (0.1f);
		KhayMove[7].SetActive(false);
		StartCoroutine (TayRuaDone ());
	}

	//Cha bam choi xa
	public void ChoiClick()
	{
		// Same locking as KhanClick for tool KhayMove[8], but it arms marks vetban[3]-[5] and
		// spawns no click effect.
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive(false);
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		for (int i = 3; i < 6; i++) {
			vetban [i].GetComponent<BoxCollider2D>().enabled = true;
			vetbanArrow [i].SetActive (true);
		}
	}

	public IEnumerator MoveBackChoi()
	{
		// Undoes ChoiClick: marks [3]-[5] are disarmed and KhayMove[8] returns to KhayPos[9].
		KhayMove [8].GetComponent<BoxCollider2D>().enabled=false;
		SoundManager.Sound.actionSound.ZoomIn ();
		for (int i = 3; i < 6; i++) {
			vetban [i].GetComponent<BoxCollider2D>().enabled = false;
			vetbanArrow [i].SetActive (false);
		}
		iTween.MoveTo(KhayMove[8].gameObject,iTween.Hash("position",KhayPos[9].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive(true);
		KhayMove [8].GetComponent<BoxCollider2D>().enabled=true;
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}




	//Quet vet ban
	public IEnumerator QuetVetBan()
	{
		SoundManager.Sound.actionSound.KhenLamDung ();
		// Ends the choi task the same way LauVetBan ends the khan task, using marks [3]-[5] and
		// tool KhayMove[8].
		checkChoi = true;
		for (int i = 3; i < 6; i++) {
			vetban [i].SetActive (false);
		}
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		Destroy (Instantiate (effect, rang.transform.position, Quaternion.identity), 4);
		yield return new WaitForSeconds (0.1f);
		KhayMove[8].SetActive(false);
		StartCoroutine (TayRuaDone ());
	}

	//Cha bam keo ruou
	public void KeoClick()
	{
		// Same locking for tool KhayMove[9]; here the targets are vetnut[0]-[2] and their arrows.
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive(false);
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		for (int i = 0; i < 3; i++) {
			vetnut [i].GetComponent<BoxCollider2D>().enabled = true;
			vetnutArrow [i].SetActive (true);
		}
	}

	public IEnumerator MoveBackKeo()
	{
		// Undoes KeoClick: the vetnut targets are disarmed and KhayMove[9] returns to KhayPos[9].
		KhayMove [9].GetComponent<BoxCollider2D>().enabled=false;
		SoundManager.Sound.actionSound.ZoomIn ();
		for (int i = 0; i < 3; i++) {
			vetnut [i].GetComponent<BoxCollider2D>().enabled = false;
			vetnutArrow [i].SetActive (false);
		}
		iTween.MoveTo(KhayMove[9].gameObject,iTween.Hash("position",KhayPos[9].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive(true);
		KhayMove [9].GetComponent<BoxCollider2D>().enabled=true;
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	//Tháo nút
	public IEnumerator DoKeo()
	{
		SoundManager.Sound.actionSound.KhenLamDung ();
		// Ends the keo task: the flag, hidden targets, effect and hidden tool follow LauVetBan's
		// steps.
		checkKeo = true;
		for (int i = 0; i < 3; i++) {
			vetnut [i].SetActive (false);
		}
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		Destroy (Instantiate (effect, rang.transform.position, Quaternion.identity), 4);
		yield return new WaitForSeconds (0.1f);
		KhayMove[9].SetActive(false);
		StartCoroutine (TayRuaDone ());

	}

	//Tay bam rak xong
	IEnumerator TayRuaDone()
	{
		// Each finished task starts this coroutine, but it acts only once all three flags are
		// true. For example, with khan and keo done, finishing choi is the call that swaps the
		// trays.
		if (checkKhan == true && checkChoi == true && checkKeo == true) {
			Destroy (Instantiate (effect, rang.transform.position, Quaternion.identity), 3);
			// Animator parameter "state" set to 1 on rang when the tool stage ends.
			rang.GetComponent<Animator> ().SetInteger ("state", 1);
			// Everything is locked for the whole swap, about 2.2 s of waits, and unlocked at the
			// end of this block.
			for (int i = 0; i < KhayMove.Length; i++) {
				KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
			}
			yield return new WaitForSeconds (1);
			SoundManager.Sound.actionSound.ItemMove ();
			// The tool trays go to parking slots [4]-[6] and the dress trays take their on-screen
			// slots [1]-[3]. From here on, NextLevel7 points at KhayPos rather than the tool
			// trays.
			iTween.MoveTo(KhayMove[1].gameObject,iTween.Hash("position",KhayPos[4].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
			iTween.MoveTo(KhayMove[2].gameObject,iTween.Hash("position",KhayPos[5].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
			iTween.MoveTo(KhayMove[3].gameObject,iTween.Hash("position",KhayPos[6].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
			yield return new WaitForSeconds (0.3f);
			iTween.MoveTo(KhayMove[4].gameObject,iTween.Hash("position",KhayPos[1].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
			yield return new WaitForSeconds (0.3f);
			SoundManager.Sound.actionSound.ItemMove ();
			iTween.MoveTo(KhayMove[5].gameObject,iTween.Hash("position",KhayPos[2].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));

			yield return new WaitForSeconds (0.3f);
			SoundManager.Sound.actionSound.ItemMove ();
			iTween.MoveTo(KhayMove[6].gameObject,iTween.Hash("position",KhayPos[3].position,"time",1,"easetype",iTween.EaseType.easeOutCirc));

			yield return new WaitForSeconds (0.3f);
			SoundManager.Sound.actionSound.ItemMove ();
			yield return new WaitForSeconds (1);
			for (int i = 0; i < KhayMove.Length; i++) {
				KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	//Click vao ao
	public IEnumerator QuanClick()
	{
		// Opening the outfit list locks every tray and parks all three dress trays at
		// KhayPos[4]-[6]. Only OKClick brings them back and re-enables their colliders.
		tayhuongdan.SetActive (false);
		Destroy (Instantiate (clickEffect, KhayMove [4].transform.position, Quaternion.identity), 2);
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[4].gameObject,iTween.Hash("position",KhayPos[4].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[5].gameObject,iTween.Hash("position",KhayPos[5].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[6].gameObject,iTween.Hash("position",KhayPos[6].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.SuccessAction ();
		// Both the ok button's collider and its renderer are switched on, because OKClick and
		// NextLevel7 turn them off separately.
		ok.SetActive (true);
		ok.GetComponent<BoxCollider2D> ().enabled = true;
		ok.GetComponent<SpriteRenderer> ().enabled = true;
		canvas.SetActive (true);
		// Marks the open list so NextLevel7 closes it before pointing at a tray.
		checkChange = true;
		// The flags are set inside the loop, so with an empty quanao array ScrollManager keeps its
		// previous flags.
		for (int i = 0; i < quanao.Length; i++) {
			ScrollManager.Scroll.checkQuanAo = true;
			ScrollManager.Scroll.checkGiay = false;
			ScrollManager.Scroll.checkNo = false;
			quanao [i].SetActive (true);
		}
	}

	//Thay quan ao
	public void QuanThay()
	{
		// While ScrollManager reports a drag the pick is ignored, so scrolling the list does not
		// count as choosing an item.
		if (ScrollManager.Scroll.dragging == false) {
			SoundManager.Sound.actionSound.KhenDep ();
			// Choosing again replaces the shown piece, and the flag stays true.
			checkQuan = true;
			Destroy (Instantiate (clickEffect, quanao [countQuanAo].transform.position, Quaternion.identity), 2);
			Destroy (Instantiate (effect, quanaoThay [countQuanAo].transform.position, Quaternion.identity), 3);
			// The chosen piece is activated and all others are deactivated. For example,
			// countQuanAo = 2 with four pieces leaves [2] on and [0], [1] and [3] off.
			for (int i = 0; i < quanaoThay.Length; i++) {
				quanaoThay [countQuanAo].SetActive (true);
				if (i != countQuanAo) {
					quanaoThay [i].SetActive (false);
				}
			}
			// The last of the three picks, in any order, starts the next button's Animator.
			// "level7" is written as 7 only when "level6" holds 6.
			if (checkQuan == true && checkGiay == true && checkNo == true) {
				next.GetComponent<Animator> ().enabled = true;
				if (PlayerPrefs.GetInt ("level6") == 6) {
					PlayerPrefs.SetInt ("level7", 7);
				}
			}
		}
	}

	//Click vao giay
	public IEnumerator GiayClick()
	{
		// Same as QuanClick for the shoe list, with tray 5 as the clicked tray and ScrollManager
		// set to checkGiay.
		tayhuongdan.SetActive (false);
		Destroy (Instantiate (clickEffect, KhayMove [5].transform.position, Quaternion.identity), 2);
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[4].gameObject,iTween.Hash("position",KhayPos[4].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[5].gameObject,iTween.Hash("position",KhayPos[5].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[6].gameObject,iTween.Hash("position",KhayPos[6].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.SuccessAction ();
		ok.SetActive (true);
		ok.GetComponent<BoxCollider2D> ().enabled = true;
		ok.GetComponent<SpriteRenderer> ().enabled = true;
		canvas.SetActive (true);
		checkChange = true;
		for (int i = 0; i < giay.Length; i++) {
			ScrollManager.Scroll.checkQuanAo = false;
			ScrollManager.Scroll.checkGiay = true;
			ScrollManager.Scroll.checkNo = false;
			giay [i].SetActive (true);
		}
	}

	//Thay giay
	public void GiayThay()
	{
		// Same pick rules as QuanThay, using countGiay, giay and giayThay.
		if (ScrollManager.Scroll.dragging == false) {
			SoundManager.Sound.actionSound.KhenDep ();
			checkGiay = true;
			Destroy (Instantiate (clickEffect, giay [countGiay].transform.position, Quaternion.identity), 2);
			Destroy (Instantiate (effect, giayThay [countGiay].transform.position, Quaternion.identity), 3);
			for (int i = 0; i < giayThay.Length; i++) {
				giayThay [countGiay].SetActive (true);
				if (i != countGiay) {
					giayThay [i].SetActive (false);
				}
			}
			if (checkQuan == true && checkGiay == true && checkNo == true) {
				next.GetComponent<Animator> ().enabled = true;
				if (PlayerPrefs.GetInt ("level6") == 6) {
					PlayerPrefs.SetInt ("level7", 7);
				}
			}
		}
	}

	//Click vao no
	public IEnumerator NoClick()
	{
		// Same as QuanClick for the list of no entries, with tray 6 as the clicked tray and
		// ScrollManager set to checkNo.
		tayhuongdan.SetActive (false);
		Destroy (Instantiate (clickEffect, KhayMove [6].transform.position, Quaternion.identity), 2);
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[4].gameObject,iTween.Hash("position",KhayPos[4].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[5].gameObject,iTween.Hash("position",KhayPos[5].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[6].gameObject,iTween.Hash("position",KhayPos[6].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.SuccessAction ();
		ok.SetActive (true);
		ok.GetComponent<BoxCollider2D> ().enabled = true;
		ok.GetComponent<SpriteRenderer> ().enabled = true;
		canvas.SetActive (true);
		checkChange = true;
		for (int i = 0; i < no.Length; i++) {
			ScrollManager.Scroll.checkQuanAo = false;
			ScrollManager.Scroll.checkGiay = false;
			ScrollManager.Scroll.checkNo = true;
			no [i].SetActive (true);
		}
	}

	//Thay no
	public void NoThay()
	{
		// Same pick rules as QuanThay, using countNo, no and noThay.
		if (ScrollManager.Scroll.dragging == false) {
			SoundManager.Sound.actionSound.KhenDep ();
			checkNo = true;
			Destroy (Instantiate (clickEffect, no [countNo].transform.position, Quaternion.identity), 2);
			Destroy (Instantiate (effect, noThay [countNo].transform.position, Quaternion.identity), 3);
			for (int i = 0; i < noThay.Length; i++) {
				noThay [countNo].SetActive (true);
				if (i != countNo) {
					noThay [i].SetActive (false);
				}
			}
			if (checkQuan == true && checkGiay == true && checkNo == true) {
				next.GetComponent<Animator> ().enabled = true;
				if (PlayerPrefs.GetInt ("level6") == 6) {
					PlayerPrefs.SetInt ("level7", 7);
				}
			}
		}
	}

	//OK
	public IEnumerator OKClick()
	{
		// Closes whichever list is open.
		SoundManager.Sound.actionSound.Click ();
		// Indexes 0-4 hide quanao and no, and indexes 0-5 hide giay. So quanao and no need at
		// least five entries and giay at least six; entries past those indexes are left as they
		// are.
		for (int i = 0; i < 6; i++) {
			if (i < 5) {
				quanao [i].SetActive (false);
				no [i].SetActive (false);
			}
			giay [i].SetActive (false);
		}
		canvas.SetActive (false);
		// Clearing checkChange and all three ScrollManager flags leaves no list marked as open.
		checkChange = false;
		ScrollManager.Scroll.checkQuanAo = false;
		ScrollManager.Scroll.checkGiay = false;
		ScrollManager.Scroll.checkNo = false;
		ok.GetComponent<BoxCollider2D> ().enabled = false;
		ok.GetComponent<SpriteRenderer> ().enabled = false;
		for (int i = 0; i < KhayMove.Length; i++) {
			KhayMove [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		// After the 0.3 s exit the dress trays come back one by one, 0.3 s apart, with 0.5 s
		// tweens, to the slots TayRuaDone gave them.
		iTween.MoveTo(KhayMove[1].gameObject,iTween.Hash("position",KhayPos[4].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[2].gameObject,iTween.Hash("position",KhayPos[5].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		iTween.MoveTo(KhayMove[3].gameObject,iTween.Hash("position",KhayPos[6].position,"time",0.3f,"easetype",iTween.EaseType.easeInSine));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(KhayMove[4].gameObject,iTween.Hash("position",KhayPos[1].position,"time",0.5f,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[5].gameObject,iTween.Hash("position",KhayPos[2].position,"time",0.5f,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(KhayMove[6].gameObject,iTween.Hash("position",KhayPos[3].position,"time",0.5f,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (0.3f);
		SoundManager.Sound.actionSound.ItemMove ();
	}
}
