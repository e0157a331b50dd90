using UnityEngine;
using System.Collections;

/// <summary>
/// Level 7 flow: intro, then the gift box is decorated from four categories (lid, bow, ribbon,
/// card) picked in the scroll panel, then the wand and then the tooth bag are dragged onto the
/// "trangphuc" target. The bag finishes the level. The panel items move themselves (Nap0Lv7 …
/// Thiep4Lv7); this class only shows a category and runs the two tools.
/// </summary>
public class Level7Manager : MonoBehaviour {
	//Hop trang tri
	public GameObject hoptrangtri;
	/// <summary>
	/// The four category buttons; the items lock and unlock their colliders during a pick.
	/// </summary>
	public GameObject[] iconHop;
	//Scroll view (ScrollRect) and the five slots shared by every category
	public GameObject panel;
	public GameObject[] panelPos;
	//Items in the panel
	public GameObject[] nap;
	public GameObject[] no;
	public GameObject[] ruybang;
	public GameObject[] thiep;
	//Choices shown on the box
	public GameObject[] napthay;
	public GameObject[] nothay;
	public GameObject[] ruybangthay;
	public GameObject[] thiepthay;
	//Gay phep, tui rang
	public GameObject gayphep;
	public GameObject tuirang;
	/// <summary>
	/// Where each tool waits for its turn and returns on a miss.
	/// </summary>
	public Transform dungcuPos;
	//Effect
	public GameObject clickEffect;
	public GameObject effect;
	public GameObject background;
	public GameObject setting;
	public GameObject tayhuongdan;
	public GameObject soundOn;
	public GameObject soundOff;

	/// <summary>
	/// Raised by the panel items on release; all four bring the wand.
	/// </summary>
	public bool checkNap;
	public bool checkNo;
	public bool checkRuyBang;
	public bool checkThiep;

	/// <summary>
	/// Latched once the wand has been brought, so Update starts it only once.
	/// </summary>
	private bool checkHop;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("LoadLoad", 2);

		BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip [3];
		BgSoundManager.BgSound.audioSource.Play ();

		if (SoundManager.Sound.checkSoundOff) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		} else if (!SoundManager.Sound.checkSoundOff) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}

		FinishLevel.Finish.countThaoTac = 6;
		//bien luu level nguoi choi dang choi
		PlayerPrefs.SetInt ("nowplay", 7);

		StartCoroutine (Intro ());
		StartCoroutine (Cuoi ());
	}

	void Update () {
		// The items only raise their flags, so the manager looks for the fourth one here.
		if (checkNap && checkNo && checkRuyBang && checkThiep && !checkHop) {
			checkHop = true;
			StartCoroutine (HopDone ());
		}
	}

	IEnumerator Cuoi()
	{
		while (true) {
			yield return new WaitForSeconds (10);
			SoundManager.Sound.actionSound.ChoLau ();
		}
	}

	//Intro
	IEnumerator Intro()
	{
		setting.SetActive (false);
		background.SetActive (true);
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [9];
		SoundManager.Sound.actionSound.actionSource.Play ();
		yield return new WaitForSeconds (6);
		setting.SetActive (true);
		background.SetActive (false);
		SoundManager.Sound.actionSound.ItemMove ();
		for (int i = 0; i < iconHop.Length; i++) {
			iconHop [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = iconHop [0].transform.position;
	}

	/// <summary>
	/// Shows one category's items in the panel and hides the other three.
	/// </summary>
	void ShowItems(GameObject[] show)
	{
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (false);
		for (int i = 0; i < nap.Length; i++) {
			nap [i].SetActive (false);
		}
		for (int i = 0; i < no.Length; i++) {
			no [i].SetActive (false);
		}
		for (int i = 0; i < ruybang.Length; i++) {
			ruybang [i].SetActive (false);
		}
		for (int i = 0; i < thiep.Length; i++) {
			thiep [i].SetActive (false);
		}
		for (int i = 0; i < show.Length; i++) {
			show [i].SetActive (true);
		}
	}

	//Click thay nap
	public void ClickThayNap()
	{
		ShowItems (nap);
	}

	//Click thay no
	public void ClickThayNo()
	{
		ShowItems (no);
	}

	//Click thay ruy bang
	public void ClickThayRuyBang()
	{
		ShowItems (ruybang);
	}

	//Click thay thiep
	public void ClickThayThiep()
	{
		ShowItems (thiep);
	}

	/// <summary>
	/// All four categories picked: the wand slides in and the hint goes on it. Waits first so the
	/// last pick lands and unlocks the icons before the hint moves.
	/// </summary>
	IEnumerator HopDone()
	{
		yield return new WaitForSeconds (0.5f);
		SoundManager.Sound.actionSound.KhenDep ();
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(gayphep.gameObject,iTween.Hash("position",dungcuPos.position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (1);
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = gayphep.transform.position;
		gayphep.GetComponent<BoxCollider2D> ().enabled = true;
	}

	//Cam gay phep
	public void ClickGayPhep()
	{
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = hoptrangtri.transform.position;
	}

	public IEnumerator MoveBackGayPhep()
	{
		SoundManager.Sound.actionSound.ZoomIn ();
		tayhuongdan.SetActive (false);
		gayphep.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo(gayphep.gameObject,iTween.Hash("position",dungcuPos.position,"time",0.3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.4f);
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = dungcuPos.position;
		gayphep.GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Wand on the target. Its collider goes off first, so it cannot be pressed again nor enter
	/// the target twice. It shrinks into the box (it stays active: this coroutine runs on the
	/// wand), then the tooth bag slides in.
	/// </summary>
	public IEnumerator RacGayPhep()
	{
		tayhuongdan.SetActive (false);
		gayphep.GetComponent<BoxCollider2D> ().enabled = false;
		SoundManager.Sound.actionSound.ZoomIn ();
		iTween.MoveTo(gayphep.gameObject,iTween.Hash("position",hoptrangtri.transform.position,"time",1,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(gayphep.gameObject,iTween.Hash("scale",Vector3.zero,"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		SoundManager.Sound.actionSound.SuccessAction ();
		Destroy (Instantiate (effect, hoptrangtri.transform.position, Quaternion.identity), 3);
		yield return new WaitForSeconds (1);
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.MoveTo(tuirang.gameObject,iTween.Hash("position",dungcuPos.position,"time",1,"easetype",iTween.EaseType.easeOutCirc));
		yield return new WaitForSeconds (1);
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = tuirang.transform.position;
		tuirang.GetComponent<BoxCollider2D> ().enabled = true;
	}

	//Cam tui rang
	public void ClickTuiRang()
	{
		SoundManager.Sound.actionSound.Click ();
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = hoptrangtri.transform.position;
	}

	public IEnumerator MoveBackTuiRang()
	{
		SoundManager.Sound.actionSound.ZoomIn ();
		tayhuongdan.SetActive (false);
		tuirang.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo(tuirang.gameObject,iTween.Hash("position",dungcuPos.position,"time",0.3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.4f);
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = dungcuPos.position;
		tuirang.GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Bag on the target: the last step. Like the wand it shrinks into the box but stays active,
	/// since this coroutine runs on the bag. Level 8 is unlocked only when the level7 key holds 7,
	/// then the checklist shows and FinishDone follows 4 s later.
	/// </summary>
	public IEnumerator RacTuiPhep()
	{
		tayhuongdan.SetActive (false);
		tuirang.GetComponent<BoxCollider2D> ().enabled = false;
		SoundManager.Sound.actionSound.ZoomIn ();
		iTween.MoveTo(tuirang.gameObject,iTween.Hash("position",hoptrangtri.transform.position,"time",1,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(tuirang.gameObject,iTween.Hash("scale",Vector3.zero,"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		SoundManager.Sound.actionSound.KhenLamDung ();
		Destroy (Instantiate (effect, hoptrangtri.transform.position, Quaternion.identity), 3);
		yield return new WaitForSeconds (3);
		if (PlayerPrefs.GetInt ("level7") == 7) {
			PlayerPrefs.SetInt ("level8", 8);
		}
		setting.SetActive (false);
		background.SetActive (true);
		StartCoroutine (CheckList.StickList.Stick ());
		yield return new WaitForSeconds (4);
		StartCoroutine (FinishLevel.Finish.FinishDone ());
	}
}
