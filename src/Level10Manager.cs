/*
 * Runs one level scene as a Unity component. On start it restores the princess outfit chosen
 * elsewhere and plays an intro, then runs two drag-and-drop puzzles in turn. First, eight flower
 * pieces are dropped onto their matching tray targets. Reaching countHoaDone 8 reveals the icon
 * for the second puzzle, where mu pieces are dropped onto muKhay targets until countMuDone reaches
 * 5, which plays the crown sequence and two voiced popups before starting FinishLevel's
 * FinishDone. countHoa and countMu are never set in this class, so callers must set them to the
 * piece being handled before calling the drag, move-back and drop methods.
 */
using UnityEngine;
using System.Collections;

public class Level10Manager : MonoBehaviour
{
	/// <summary>
	/// Each of these slot arrays holds the alternatives for one outfit slot. CheckCongChua leaves
	/// exactly one of them active, chosen by the matching count in ThayDoCongChuaManager.
	/// </summary>
	public GameObject[] vayThay;
	public GameObject[] giayThay;
	public GameObject[] tuiThay;
	public GameObject[] vuongmienThay;
	public GameObject[] trangsucThay;
	public GameObject[] sonhaThay;
	public GameObject[] sonngamThay;
	public GameObject[] phanThay;
	public GameObject[] niengrangThay;
	public GameObject[] khuyentaiThay;
	public GameObject[] lensThay;
	/// <summary>
	/// Start indexes this array with the stored "quanao" value, so that value must be below its
	/// length or Start throws before the intro begins.
	/// </summary>
	public GameObject[] quanaotienrang;
	/// <summary>
	/// intro[0] is the panel that moves; intro[1] is where it slides in to and intro[2] is where it
	/// slides away to.
	/// </summary>
	public GameObject[] intro;
	/// <summary>
	/// iconRight[0] opens the flower puzzle and iconRight[1] opens the crown puzzle; each bounces
	/// into iconRight[2] when offered and moves to iconRight[3] when opened.
	/// </summary>
	public GameObject[] iconRight;
	/// <summary>
	/// popupGhephoa[0] is the panel that is scaled open and shut; [1] and [2] are only hidden, when
	/// the flowers are complete.
	/// </summary>
	public GameObject[] popupGhephoa;
	/// <summary>
	/// hoa, hoaKhay, bohoa and hoaPos are parallel by index: piece i, the only target that accepts
	/// it, the flower shown once it lands, and its home position.
	/// </summary>
	public GameObject[] hoa;
	public GameObject[] hoaKhay;
	/// <summary>
	/// mu and mupos are parallel (piece and home), as are muKhay and manhmuPos (target and its
	/// position). GhepMu lands piece countMu on slot countMu, while GhepNgocPhai and GhepNgocTrai
	/// always use slots 3 and 4.
	/// </summary>
	public GameObject[] mu;
	public GameObject[] muKhay;
	public GameObject[] bohoa;
	public Transform[] hoaPos;
	public Transform[] manhHoaPos;
	public Transform[] mupos;
	public Transform[] manhmuPos;
	public GameObject background;
	public GameObject popupGhepmu;
	public GameObject bohoa1;
	public GameObject bohoa1Pos;
	public GameObject bohoa2;
	public GameObject vuongmien1;
	public GameObject vuongmien2;
	public GameObject setting;
	public GameObject popupPrincess;
	public GameObject congchuanoi;
	public GameObject popupTien;
	public GameObject tiennoi;
	public GameObject congchua;
	public GameObject tienrang;
	public GameObject effectVuongMien;
	public GameObject effect;
	public GameObject clickEffect;
	public GameObject soundOn;
	public GameObject soundOff;
	/// <summary>
	/// Set by Skip; Intro re-reads it after each wait so a skipped intro does not repeat Skip's
	/// closing moves.
	/// </summary>
	private bool checkSkip;
	/// <summary>
	/// checkCongChua and checkTien are set by the popup tap handlers and checked after the timed
	/// waits in the crown sequence. They are never reset, so each popup can cut the sequence short
	/// once per scene load.
	/// </summary>
	private bool checkCongChua;
	private bool checkTien;
	/// <summary>
	/// countHoa and countMu index the piece being handled; countHoaDone and countMuDone count
	/// successful drops, and the puzzles complete at exactly 8 and 5.
	/// </summary>
	public int countHoa = 0;
	public int countHoaDone = 0;
	public int countMu = 0;
	public int countMuDone = 0;
	
	/// <summary>
	/// Sets up audio and the sound toggle, writes 8.0 into FinishLevel's countThaoTac, and dresses
	/// the characters before starting the intro. The outfit is applied before the coroutines start,
	/// so it is already in place on the first frame of the intro.
	/// </summary>
	private void Start()
	{
		PlayerPrefs.SetInt ("LoadLoad", 2);
		BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip [4];
		BgSoundManager.BgSound.audioSource.Play ();
		// The else branch tests the negation of the same flag, so exactly one of the two sound
		// buttons ends up active.
		if (SoundManager.Sound.checkSoundOff) 
		{
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		} 
		else if (!SoundManager.Sound.checkSoundOff)
		{
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}
		FinishLevel.Finish.countThaoTac = 8.0f;
		quanaotienrang [PlayerPrefs.GetInt ("quanao")].SetActive (true);
		PlayerPrefs.SetInt ("nowplay", 10);
		CheckCongChua();
		StartCoroutine(Intro());
		// Runs alongside the intro and the puzzles for as long as this component keeps running
		// coroutines.
		StartCoroutine(Cuoi());
	}
	
	/// <summary>
	/// Loops without an exit, calling ChoLau every 10 seconds. Unity stops it only when the
	/// coroutine is stopped or the object is disabled or destroyed.
	/// </summary>
	private IEnumerator Cuoi()
	{
		while(true)
		{
			yield return new WaitForSeconds(10.0f);
			SoundManager.Sound.actionSound.ChoLau();
		}
	}
	
	/// <summary>
	/// For each slot whose check flag is set, the chosen index is activated and every other entry
	/// is deactivated; slots whose flag is false keep their scene defaults. Example: vayThay has 4
	/// entries and countVay is 2, so entries 0, 1 and 3 end off and 2 ends on. An index at or past
	/// the array length throws on the first pass, while an empty array skips the slot entirely.
	/// </summary>
	private void CheckCongChua()
	{
		if (ThayDoCongChuaManager.Thaydo.checkVay)
		{
			for(int a = 0; a < vayThay.Length; a++)
			{
				vayThay[ThayDoCongChuaManager.Thaydo.countVay].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countVay)
				{
					vayThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkVuongMien)
		{
			for(int a = 0; a < vuongmienThay.Length; a++)
			{
				// The crown glow is switched on inside the loop, so it appears only when
				// vuongmienThay has at least one entry.
				effectVuongMien.SetActive(true);
				vuongmienThay[ThayDoCongChuaManager.Thaydo.countVuongMien].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countVuongMien)
				{
					vuongmienThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkTrangSuc)
		{
			for(int a = 0; a < trangsucThay.Length; a++)
			{
				trangsucThay[ThayDoCongChuaManager.Thaydo.countTrangSuc].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countTrangSuc)
				{
					trangsucThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkGiay)
		{
			for(int a = 0; a < giayThay.Length; a++)
			{
				giayThay[ThayDoCongChuaManager.Thaydo.countGiay].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countGiay)
				{
					giayThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkTui)
		{
			for(int a = 0; a < tuiThay.Length; a++)
			{
				tuiThay[ThayDoCongChuaManager.Thaydo.countTui].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countTui)
				{
					tuiThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkKhuyenTai)
		{
			for(int a = 0; a < khuyentaiThay.Length; a++)
			{
				khuyentaiThay[ThayDoCongChuaManager.Thaydo.countKhuyenTai].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countKhuyenTai)
				{
					khuyentaiThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkNiengRang)
		{
			for(int a = 0; a < niengrangThay.Length; a++)
			{
				niengrangThay[ThayDoCongChuaManager.Thaydo.countNiengRang].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countNiengRang)
				{
					niengrangThay[a].SetActive(false);
				}
			}
		}
		if (ThayDoCongChuaManager.Thaydo.checkPhan)
		{
			for(int a = 0; a < phanThay.Length; a++)
			{
				phanThay[ThayDoCongChuaManager.Thaydo.countPhan].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countPhan)
				{
					phanThay[a].SetActive(false);
				}
			}
		}
		// sonhaThay is driven by checkSon and countSon; sonngamThay is not touched here.
		if (ThayDoCongChuaManager.Thaydo.checkSon)
		{
			for(int a = 0; a < sonhaThay.Length; a++)
			{
				sonhaThay[ThayDoCongChuaManager.Thaydo.countSon].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countSon)
				{
					sonhaThay[a].SetActive(false);
				}
			}
		}
		// The index field for this slot is countLen, not countLens.
		if (ThayDoCongChuaManager.Thaydo.checkLens)
		{
			for(int a = 0; a < lensThay.Length; a++)
			{
				lensThay[ThayDoCongChuaManager.Thaydo.countLen].SetActive(true);
				if(a != ThayDoCongChuaManager.Thaydo.countLen)
				{
					lensThay[a].SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Slides the intro panel in over 1 second, plays intro clip 12 and holds for 12 seconds, then
	/// slides it out and bounces in the flower icon. Each stage after a wait first checks
	/// checkSkip, because Skip may already have done the closing moves.
	/// </summary>
	private IEnumerator Intro()
	{
		setting.SetActive (false);
		SoundManager.Sound.actionSound.ItemMove ();
		background.SetActive (true);
		iTween.MoveTo(intro[0].gameObject, iTween.Hash("position", intro[1].transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		if (!checkSkip) 
		{
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [12];
			SoundManager.Sound.actionSound.actionSource.Play ();
			yield return new WaitForSeconds (12.0f);
			if (!checkSkip) {
				setting.SetActive (true);
				SoundManager.Sound.actionSound.ItemMove ();
				background.SetActive (false);
				iTween.MoveTo (intro [0].gameObject, iTween.Hash ("position", intro [2].transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (1.0f);
				iTween.MoveTo (iconRight [0].gameObject, iTween.Hash ("position", iconRight [2].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
				yield return new WaitForSeconds (1.0f);
				// On this natural path only the collider is enabled; Skip also turns on the icon's
				// Animator.
				iconRight [0].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Taps out of the intro. It swaps the clip and pauses the action source to silence the intro
	/// voice, then sets checkSkip so Intro stops at its next check. It ends in the same state as
	/// Intro's natural end, with the icon's Animator also enabled.
	/// </summary>
	public IEnumerator Skip()
	{
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound [0];
		SoundManager.Sound.actionSound.actionSource.Pause ();
		setting.SetActive (true);
		SoundManager.Sound.actionSound.Click ();
		checkSkip = true;
		background.SetActive (false);
		iTween.MoveTo(intro[0].gameObject, iTween.Hash("position", intro[2].transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(iconRight[0].gameObject, iTween.Hash("position", iconRight[2].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1.0f);
		iconRight[0].GetComponent<Animator>().enabled = true;
		iconRight[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	
	/// <summary>
	/// Opens the flower puzzle. The icon's collider is turned off first so it cannot be reopened,
	/// and the popup scales to 1.3 over 0.5 seconds. Each piece is then revealed at hoaPos[i] every
	/// 0.5 seconds (0.3 before, 0.2 after), so eight pieces take 4 seconds. Piece colliders are
	/// enabled only after every piece is out, so nothing can be dragged mid-reveal.
	/// </summary>
	public IEnumerator IconGhepHoa()
	{
		SoundManager.Sound.actionSound.ZoomOut ();
		background.SetActive (true);
		setting.SetActive (false);
		iconRight[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo (iconRight [0].gameObject, iconRight [3].transform.position, 0.3f);
		iTween.ScaleTo (popupGhephoa[0].gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		bohoa1.SetActive (true);
		Destroy (GameObject.Instantiate (clickEffect, bohoa1.transform.position, Quaternion.identity), 2f);
		for(int i = 0; i < hoa.Length; i++)
		{
			yield return new WaitForSeconds (0.3f);
			// The effect is spawned at the piece's position before the piece is moved to
			// hoaPos[i].
			Destroy(GameObject.Instantiate (clickEffect, hoa[i].transform.position, Quaternion.identity), 2f);
			SoundManager.Sound.actionSound.SuccessAction ();
			hoa [i].SetActive (true);		
			hoa[i].transform.position = hoaPos[i].position;
			yield return new WaitForSeconds (0.2f);
		}
		for(int i = 0; i < hoa.Length; i++)
		{
			hoa[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	
	/// <summary>
	/// Drag start on hoa[countHoa]. The +5 sorting order draws it above the other pieces, and
	/// GhepHoa or MoveBackHoa subtracts the same 5. Only the matching hoaKhay target is enabled, so
	/// the piece can land only there.
	/// </summary>
	public void GhepHoaDrag()
	{
		SoundManager.Sound.actionSound.Click ();
		// Dragged pieces grow to 0.5; MoveBackHoa shrinks them back to 0.3.
		iTween.ScaleTo (hoa [countHoa].gameObject, new Vector3 (0.5f, 0.5f, 0.5f), 0.3f);
		hoa [countHoa].GetComponent<SpriteRenderer> ().sortingOrder += 5;
		Destroy (GameObject.Instantiate (clickEffect, hoa[countHoa].transform.position, Quaternion.identity), 2f);
		hoaKhay[countHoa].GetComponent<BoxCollider2D>().enabled = true;
	}
	
	/// <summary>
	/// Handles a miss. All piece colliders and the target collider are disabled during the
	/// 0.3-second return tween. The +5 sorting order is removed only after the tween, so the piece
	/// stays on top while it travels home.
	/// </summary>
	public IEnumerator MoveBackHoa()
	{
		SoundManager.Sound.actionSound.ItemMove ();
		iTween.ScaleTo (hoa [countHoa].gameObject, new Vector3 (0.3f, 0.3f, 0.3f), 0.3f);
		for(int i = 0; i < hoa.Length; i++)
		{
			hoa[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		hoaKhay[countHoa].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(hoa[countHoa].gameObject, iTween.Hash("position", hoaPos[countHoa].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		hoa [countHoa].GetComponent<SpriteRenderer> ().sortingOrder -= 5;
		for (int i = 0; i < hoa.Length; i++)
		{
			// The difference is signed, so any piece at or below its home height passes. Example:
			// with home y 1.0, a piece at 1.15 gives 0.15 and is enabled, while one at 1.3 gives
			// 0.3 and stays off.
			if(hoa[i].transform.position.y - hoaPos[i].position.y < 0.2f)
			{
				hoa[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Handles a correct drop. The piece keeps its active GameObject but loses its renderer and
	/// collider, and bohoa[countHoa] takes its place while the target hides. After 1 second the
	/// eighth drop runs the finale: bohoa1 moves to bohoa1Pos at full scale, the popup closes,
	/// bohoa1 shrinks into bohoa2, and the crown icon is offered.
	/// </summary>
	public IEnumerator GhepHoa()
	{
		SoundManager.Sound.actionSound.SuccessAction ();
		hoa [countHoa].GetComponent<SpriteRenderer> ().sortingOrder -= 5;
		countHoaDone += 1;
		hoa[countHoa].GetComponent<BoxCollider2D>().enabled = false;
		hoa [countHoa].GetComponent<SpriteRenderer> ().enabled = false;
		bohoa [countHoa].SetActive (true);
		hoaKhay [countHoa].SetActive (false);
		Destroy (GameObject.Instantiate (effect, hoa[countHoa].transform.position, Quaternion.identity), 3f);
		yield return new WaitForSeconds (1.0f);
		// The literal 8 is compared, not hoa.Length, so completion fires only on the eighth
		// counted drop.
		if(countHoaDone == 8)
		{
			popupGhephoa[1].SetActive(false);
			popupGhephoa[2].SetActive(false);
			iTween.MoveTo (bohoa1.gameObject, iTween.Hash ("position", bohoa1Pos.transform.position, "time", 1.0f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (bohoa1.gameObject, iTween.Hash ("scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 1.0f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1.0f);
			SoundManager.Sound.actionSound.SuccessAction ();
			Destroy (GameObject.Instantiate (effect, bohoa[0].transform.position, Quaternion.identity), 3f);
			yield return new WaitForSeconds (1.0f);
			SoundManager.Sound.actionSound.ZoomIn();
			iTween.ScaleTo (popupGhephoa[0].gameObject, Vector3.zero, 0.1f);
			background.SetActive (false);
			setting.SetActive (true);
			iTween.ScaleTo (bohoa1.gameObject, Vector3.zero, 1.0f);
			iTween.MoveTo (bohoa1.gameObject, bohoa2.transform.position, 1.0f);
			yield return new WaitForSeconds (1.0f);
			bohoa2.SetActive (true);
			SoundManager.Sound.actionSound.KhenLamDung ();
			Destroy (GameObject.Instantiate (effect, bohoa2.transform.position, Quaternion.identity), 3f);
			yield return new WaitForSeconds (1.0f);
			iTween.MoveTo (iconRight [1].gameObject, iTween.Hash ("position", iconRight [2].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (1.0f);
			iconRight[1].GetComponent<Animator>().enabled = true;
			iconRight[1].GetComponent<BoxCollider2D>().enabled = true;
			yield return new WaitForSeconds (1.0f);
			// bohoa1 is deactivated only after its 1-second shrink-and-move to bohoa2 has long
			// finished.
			bohoa1.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens the crown puzzle in the same way as IconGhepHoa. The muKhay targets are placed at
	/// manhmuPos[i] first, then each mu piece is shown where it already sits without being moved.
	/// Piece colliders are enabled only after both reveals.
	/// </summary>
	public IEnumerator IconGhepMu()
	{
		SoundManager.Sound.actionSound.ZoomOut ();
		background.SetActive (true);
		setting.SetActive (false);
		iconRight[1].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo (iconRight [1].gameObject, iconRight [3].transform.position, 0.3f);
		iTween.ScaleTo (popupGhepmu.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		for(int i = 0; i < muKhay.Length; i++)
		{
			yield return new WaitForSeconds (0.3f);
			Destroy(GameObject.Instantiate (clickEffect, muKhay[i].transform.position, Quaternion.identity), 2f);
			SoundManager.Sound.actionSound.SuccessAction ();
			muKhay[i].SetActive (true);		
			muKhay[i].transform.position = manhmuPos[i].position;
			yield return new WaitForSeconds (0.2f);
		}
		for(int i = 0; i < mu.Length; i++)
		{
			yield return new WaitForSeconds (0.3f);
			Destroy(GameObject.Instantiate (clickEffect, mu[i].transform.position, Quaternion.identity), 2f);
			SoundManager.Sound.actionSound.SuccessAction ();
			mu[i].SetActive (true);		
			yield return new WaitForSeconds (0.2f);
		}
		for(int i = 0; i < mu.Length; i++)
		{
			mu[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	
	/// <summary>
	/// Drag start on mu[countMu]. Unlike the flowers, every muKhay target is enabled, so any target
	/// still shown can receive the piece; a filled target is hidden by the drop. The +3 sorting
	/// order is taken back by the -3 in the drop and move-back methods.
	/// </summary>
	public void GhepMuDrag()
	{
		SoundManager.Sound.actionSound.Click ();
		// Dragged pieces grow to full scale; on a miss MoveBackMu shrinks only pieces 0 and 1 back
		// to 0.5, so the rest keep the dragged scale.
		iTween.ScaleTo (mu [countMu].gameObject, new Vector3 (1f, 1f, 1f), 0.3f);		
		mu [countMu].GetComponent<SpriteRenderer> ().sortingOrder += 3;
		Destroy (GameObject.Instantiate (clickEffect, mu[countMu].transform.position, Quaternion.identity), 2f);
		for(int i = 0; i < muKhay.Length; i++)
		{
			muKhay[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	
	/// <summary>
	/// Handles a miss. Every piece and target collider is off during the 0.3-second return to
	/// mupos[countMu]. After the tween the -3 sorting change drops the piece back under the others.
	/// </summary>
	public IEnumerator MoveBackMu()
	{
		SoundManager.Sound.actionSound.ItemMove ();
		if (countMu <= 1) 
		{
			iTween.ScaleTo (mu [countMu].gameObject, new Vector3 (0.5f, 0.5f, 0.5f), 0.3f);
		}
		for(int i = 0; i < mu.Length; i++)
		{
			mu[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		for(int i = 0; i < muKhay.Length; i++)
		{
			muKhay[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		iTween.MoveTo(mu[countMu].gameObject, iTween.Hash("position", mupos[countMu].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		mu [countMu].GetComponent<SpriteRenderer> ().sortingOrder -= 3;
		// The same signed check as the flowers with a 0.5 margin. Example: with home y 2.0, a
		// piece at 2.4 gives 0.4 and is re-enabled, while one at 2.6 is not.
		for (int i = 0; i < mu.Length; i++)
		{
			if(mu[i].transform.position.y - mupos[i].position.y < 0.5f)
			{
				mu[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Snaps mu[countMu] onto manhmuPos[countMu] with zero rotation, without a tween, and counts
	/// it. On the fifth drop the target is not hidden here because the whole popup scales away. The
	/// finale hides every vuongmienThay entry, including the one CheckCongChua chose, and flies
	/// vuongmien1 into vuongmien2 at half scale. It then sets the animator states and runs the two
	/// popups. This finale is repeated line for line in GhepNgocPhai and GhepNgocTrai, so any
	/// change must be made in all three.
	/// </summary>
	public IEnumerator GhepMu()
	{
		countMuDone += 1;
		SoundManager.Sound.actionSound.SuccessAction ();
		mu [countMu].GetComponent<SpriteRenderer> ().sortingOrder -= 3;
		mu[countMu].GetComponent<BoxCollider2D>().enabled = false;
		mu[countMu].transform.rotation = Quaternion.Euler(Vector3.zero);
		mu[countMu].transform.position = manhmuPos[countMu].position;
		Destroy (GameObject.Instantiate (effect, mu[countMu].transform.position, Quaternion.identity), 3f);
		if (countMuDone < 5) {
			muKhay [countMu].SetActive (false);
		}
		if(countMuDone == 5)
		{
			yield return new WaitForSeconds(1.0f);
			background.SetActive(false);
			setting.SetActive(true);
			for (int i = 0; i < vuongmienThay.Length; i++)
			{
				vuongmienThay[i].SetActive(false);
			}
			SoundManager.Sound.actionSound.ZoomIn();
			iTween.ScaleTo(popupGhepmu.gameObject, Vector3.zero, 0.5f);
			yield return new WaitForSeconds(0.5f);
			vuongmien1.SetActive(true);
			iTween.MoveTo(vuongmien1.gameObject, vuongmien2.transform.position, 1.0f);
			iTween.ScaleTo(vuongmien1.gameObject, new Vector3(0.5f,0.5f,0.5f), 1.0f);
			yield return new WaitForSeconds(1.0f);
			SoundManager.Sound.actionSound.KhenLamDung();
			vuongmien1.SetActive(false);
			vuongmien2.SetActive(true);
			Destroy(GameObject.Instantiate(effect, vuongmien2.transform.position, Quaternion.identity), 3f);
			tienrang.GetComponent<Animator>().SetInteger("state", 3);
			// The else branch tests the negation, so congchua gets exactly one state: 4 without
			// the bag slot applied, 3 with it.
			if(!ThayDoCongChuaManager.Thaydo.checkTui)
			{
				congchua.GetComponent<Animator>().SetInteger("state", 4);
			}
			else if(ThayDoCongChuaManager.Thaydo.checkTui)
			{
				congchua.GetComponent<Animator>().SetInteger("state", 3);
			}
			yield return new WaitForSeconds(2.0f);
			setting.SetActive(false);
			background.SetActive(true);
			popupPrincess.SetActive(true);
			iTween.ScaleTo(popupPrincess.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
			SoundManager.Sound.actionSound.ZoomOut();
			yield return new WaitForSeconds(1.0f);
			// From here a tap can run PopupPrincess while this coroutine waits; the checks after
			// the 4-second wait stop this path from closing the popup a second time.
			popupPrincess.GetComponent<BoxCollider2D>().enabled = true;
			congchuanoi.GetComponent<Animator>().enabled = true;
			if(!checkCongChua)
			{
				SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[3];
				SoundManager.Sound.actionSound.actionSource.Play();
				// If the princess popup is not tapped within 4 seconds, this path closes it and
				// opens the fairy popup itself.
				yield return new WaitForSeconds(4.0f);
				if(!checkCongChua)
				{
					congchuanoi.GetComponent<Animator>().enabled = false;
					popupPrincess.GetComponent<BoxCollider2D>().enabled = false;
					iTween.ScaleTo(popupPrincess.gameObject, Vector3.zero, 1.0f);
					SoundManager.Sound.actionSound.ZoomIn();
					yield return new WaitForSeconds(1.0f);
					popupTien.SetActive(true);
					iTween.ScaleTo(popupTien.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
					SoundManager.Sound.actionSound.ZoomOut();
					yield return new WaitForSeconds(1.0f);
					popupTien.GetComponent<BoxCollider2D>().enabled = true;
					tiennoi.GetComponent<Animator>().enabled = true;
					if(!checkTien)
					{
						SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[2];
						SoundManager.Sound.actionSound.actionSource.Play();
						// The fairy popup waits 7 seconds on this path but 8 seconds in
						// PopupPrincess.
						yield return new WaitForSeconds(7.0f);
						// A fairy tap during the wait means PopupTien has already started
						// FinishDone, so this path skips its own call.
						if(!checkTien)
						{
							tiennoi.GetComponent<Animator>().enabled = false;
							popupTien.GetComponent<BoxCollider2D>().enabled = false;
							iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 1.0f);
							SoundManager.Sound.actionSound.ZoomIn();
							yield return new WaitForSeconds(2.0f);
							StartCoroutine(FinishLevel.Finish.FinishDone());
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same as GhepMu, except the piece always lands on manhmuPos[3] and muKhay[3] is hidden,
	/// whatever countMu is.
	/// </summary>
	public IEnumerator GhepNgocPhai()
	{
		countMuDone += 1;
		SoundManager.Sound.actionSound.SuccessAction ();
		mu [countMu].GetComponent<SpriteRenderer> ().sortingOrder -= 3;
		mu[countMu].GetComponent<BoxCollider2D>().enabled = false;
		mu[countMu].transform.rotation = Quaternion.Euler(Vector3.zero);
		// Slot 3 is fixed here, so the piece is placed there even when countMu is not 3.
		mu[countMu].transform.position = manhmuPos[3].position;
		Destroy (GameObject.Instantiate (effect, mu[countMu].transform.position, Quaternion.identity), 3f);
		if (countMuDone < 5) {
			muKhay [3].SetActive (false);
		}
		if(countMuDone == 5)
		{
			yield return new WaitForSeconds(1.0f);
			background.SetActive(false);
			setting.SetActive(true);
			for (int i = 0; i < vuongmienThay.Length; i++)
			{
				vuongmienThay[i].SetActive(false);
			}
			SoundManager.Sound.actionSound.ZoomIn();
			iTween.ScaleTo(popupGhepmu.gameObject, Vector3.zero, 0.5f);
			yield return new WaitForSeconds(0.5f);
			vuongmien1.SetActive(true);
			iTween.MoveTo(vuongmien1.gameObject, vuongmien2.transform.position, 1.0f);
			iTween.ScaleTo(vuongmien1.gameObject, new Vector3(0.5f,0.5f,0.5f), 1.0f);
			yield return new WaitForSeconds(1.0f);
			SoundManager.Sound.actionSound.KhenLamDung();
			vuongmien1.SetActive(false);
			vuongmien2.SetActive(true);
			Destroy(GameObject.Instantiate(effect, vuongmien2.transform.position, Quaternion.identity), 3f);
			tienrang.GetComponent<Animator>().SetInteger("state", 3);
			if(!ThayDoCongChuaManager.Thaydo.checkTui)
			{
				congchua.GetComponent<Animator>().SetInteger("state", 4);
			}
			else if(ThayDoCongChuaManager.Thaydo.checkTui)
			{
				congchua.GetComponent<Animator>().SetInteger("state", 3);
			}
			yield return new WaitForSeconds(2.0f);
			setting.SetActive(false);
			background.SetActive(true);
			popupPrincess.SetActive(true);
			iTween.ScaleTo(popupPrincess.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
			SoundManager.Sound.actionSound.ZoomOut();
			yield return new WaitForSeconds(1.0f);
			popupPrincess.GetComponent<BoxCollider2D>().enabled = true;
			congchuanoi.GetComponent<Animator>().enabled = true;
			if(!checkCongChua)
			{
				SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[3];
				SoundManager.Sound.actionSound.actionSource.Play();
				yield return new WaitForSeconds(4.0f);
				if(!checkCongChua)
				{
					congchuanoi.GetComponent<Animator>().enabled = false;
					popupPrincess.GetComponent<BoxCollider2D>().enabled = false;
					iTween.ScaleTo(popupPrincess.gameObject, Vector3.zero, 1.0f);
					SoundManager.Sound.actionSound.ZoomIn();
					yield return new WaitForSeconds(1.0f);
					popupTien.SetActive(true);
					iTween.ScaleTo(popupTien.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
					SoundManager.Sound.actionSound.ZoomOut();
					yield return new WaitForSeconds(1.0f);
					popupTien.GetComponent<BoxCollider2D>().enabled = true;
					tiennoi.GetComponent<Animator>().enabled = true;
					if(!checkTien)
					{
						SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[2];
						SoundManager.Sound.actionSound.actionSource.Play();
						yield return new WaitForSeconds(7.0f);
						if(!checkTien)
						{
							tiennoi.GetComponent<Animator>().enabled = false;
							popupTien.GetComponent<BoxCollider2D>().enabled = false;
							iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 1.0f);
							SoundManager.Sound.actionSound.ZoomIn();
							yield return new WaitForSeconds(2.0f);
							StartCoroutine(FinishLevel.Finish.FinishDone());
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same as GhepMu, except the piece always lands on manhmuPos[4] and muKhay[4] is hidden.
	/// </summary>
	public IEnumerator GhepNgocTrai()
	{
		countMuDone += 1;
		SoundManager.Sound.actionSound.SuccessAction ();
		mu [countMu].GetComponent<SpriteRenderer> ().sortingOrder -= 3;
		mu[countMu].GetComponent<BoxCollider2D>().enabled = false;
		mu[countMu].transform.rotation = Quaternion.Euler(Vector3.zero);
		// Slot 4 is fixed here, whatever countMu holds.
		mu[countMu].transform.position = manhmuPos[4].position;
		Destroy (GameObject.Instantiate (effect, mu[countMu].transform.position, Quaternion.identity), 3f);
		if (countMuDone < 5) {
			muKhay [4].SetActive (false);
		}
		if(countMuDone == 5)
		{
			yield return new WaitForSeconds(1.0f);
			background.SetActive(false);
			setting.SetActive(true);
			for (int i = 0; i < vuongmienThay.Length; i++)
			{
				vuongmienThay[i].SetActive(false);
			}
			SoundManager.Sound.actionSound.ZoomIn();
			iTween.ScaleTo(popupGhepmu.gameObject, Vector3.zero, 0.5f);
			yield return new WaitForSeconds(0.5f);
			vuongmien1.SetActive(true);
			iTween.MoveTo(vuongmien1.gameObject, vuongmien2.transform.position, 1.0f);
			iTween.ScaleTo(vuongmien1.gameObject, new Vector3(0.5f,0.5f,0.5f), 1.0f);
			yield return new WaitForSeconds(1.0f);
			SoundManager.Sound.actionSound.KhenLamDung();
			vuongmien1.SetActive(false);
			vuongmien2.SetActive(true);
			Destroy(GameObject.Instantiate(effect, vuongmien2.transform.position, Quaternion.identity), 3f);
			tienrang.GetComponent<Animator>().SetInteger("state", 3);
			if(!ThayDoCongChuaManager.Thaydo.checkTui)
			{
				congchua.GetComponent<Animator>().SetInteger("state", 4);
			}
			else if(ThayDoCongChuaManager.Thaydo.checkTui)
			{
				congchua.GetComponent<Animator>().SetInteger("state", 3);
			}
			yield return new WaitForSeconds(2.0f);
			setting.SetActive(false);
			background.SetActive(true);
			popupPrincess.SetActive(true);
			iTween.ScaleTo(popupPrincess.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
			SoundManager.Sound.actionSound.ZoomOut();
			yield return new WaitForSeconds(1.0f);
			popupPrincess.GetComponent<BoxCollider2D>().enabled = true;
			congchuanoi.GetComponent<Animator>().enabled = true;
			if(!checkCongChua)
			{
				SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[3];
				SoundManager.Sound.actionSound.actionSource.Play();
				yield return new WaitForSeconds(4.0f);
				if(!checkCongChua)
				{
					congchuanoi.GetComponent<Animator>().enabled = false;
					popupPrincess.GetComponent<BoxCollider2D>().enabled = false;
					iTween.ScaleTo(popupPrincess.gameObject, Vector3.zero, 1.0f);
					SoundManager.Sound.actionSound.ZoomIn();
					yield return new WaitForSeconds(1.0f);
					popupTien.SetActive(true);
					iTween.ScaleTo(popupTien.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
					SoundManager.Sound.actionSound.ZoomOut();
					yield return new WaitForSeconds(1.0f);
					popupTien.GetComponent<BoxCollider2D>().enabled = true;
					tiennoi.GetComponent<Animator>().enabled = true;
					if(!checkTien)
					{
						SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[2];
						SoundManager.Sound.actionSound.actionSource.Play();
						yield return new WaitForSeconds(7.0f);
						if(!checkTien)
						{
							tiennoi.GetComponent<Animator>().enabled = false;
							popupTien.GetComponent<BoxCollider2D>().enabled = false;
							iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 1.0f);
							SoundManager.Sound.actionSound.ZoomIn();
							yield return new WaitForSeconds(2.0f);
							StartCoroutine(FinishLevel.Finish.FinishDone());
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Tap handler for the princess popup. It sets checkCongChua, which makes the waiting finale
	/// skip its own close. It then closes this popup and opens the fairy popup, using the same
	/// timeout pattern as the finale but with an 8-second wait.
	/// </summary>
	public IEnumerator PopupPrincess()
	{
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[0];
		checkCongChua = true;
		congchuanoi.GetComponent<Animator>().enabled = false;
		popupPrincess.GetComponent<BoxCollider2D>().enabled = false;
		iTween.ScaleTo(popupPrincess.gameObject, Vector3.zero, 1.0f);
		SoundManager.Sound.actionSound.ZoomIn();
		yield return new WaitForSeconds(1.0f);
		popupTien.SetActive(true);
		iTween.ScaleTo(popupTien.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
		SoundManager.Sound.actionSound.ZoomOut();
		yield return new WaitForSeconds(1.0f);
		popupTien.GetComponent<BoxCollider2D>().enabled = true;
		tiennoi.GetComponent<Animator>().enabled = true;
		if(!checkTien)
		{
			SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[2];
			SoundManager.Sound.actionSound.actionSource.Play();
			yield return new WaitForSeconds(8.0f);
			// A fairy tap during the 8 seconds means PopupTien has already started FinishDone, so
			// this path does not start it again.
			if(!checkTien)
			{
				tiennoi.GetComponent<Animator>().enabled = false;
				popupTien.GetComponent<BoxCollider2D>().enabled = false;
				iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 1.0f);
				SoundManager.Sound.actionSound.ZoomIn();
				yield return new WaitForSeconds(2.0f);
				StartCoroutine(FinishLevel.Finish.FinishDone());
			}
		}
	}
	
	/// <summary>
	/// Tap handler for the fairy popup. It sets checkTien so both timed paths skip their own
	/// FinishDone call, then closes the popup and starts FinishDone after 2 seconds.
	/// </summary>
	public IEnumerator PopupTien()
	{
		SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[0];
		checkTien = true;
		tiennoi.GetComponent<Animator>().enabled = false;
		popupTien.GetComponent<BoxCollider2D>().enabled = false;
		iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 1.0f);
		SoundManager.Sound.actionSound.ZoomIn();
		yield return new WaitForSeconds(2.0f);
		StartCoroutine(FinishLevel.Finish.FinishDone());
	}
}
