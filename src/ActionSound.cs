/*
 * Holds the game's sound-effect clips and gives each one its own method, and each method is a
 * single PlayOneShot of that clip on effectSource. Callers reach it through
 * SoundManager.Sound.actionSound. Voice lines stay apart on actionSource, and level managers swap
 * its clip themselves.
 */
using UnityEngine;

/// <summary>
/// The action sounds. actionSource carries the voice lines (callers set its clip, Play and Pause it);
/// each effect plays its own clip as a one-shot on effectSource, so a voice line is not cut.
/// </summary>
public class ActionSound : MonoBehaviour {

	public AudioSource actionSource;
	public AudioSource effectSource;
	/// <summary>
	/// Level managers index this array directly: level 1 plays [3] and switches to [0] on skip, and
	/// level 7 plays [9], so it needs at least ten entries.
	/// </summary>
	public AudioClip[] introSound;
	public AudioClip[] popupSound;

	public AudioClip itemMove;
	public AudioClip click;
	public AudioClip successAction;
	public AudioClip zoomIn;
	public AudioClip khenLamDung;
	public AudioClip giotNuoc;
	public AudioClip zoomOut;
	public AudioClip uongNuoc;
	public AudioClip khenDep;
	public AudioClip rotNuoc;
	public AudioClip choLau;
	public AudioClip dapHop;
	public AudioClip danhRang;
	public AudioClip lauKinh;
	public AudioClip noiDung;
	public AudioClip noiSai;
	public AudioClip onOff;
	public AudioClip sucMieng;
	public AudioClip xitKeo;
	public AudioClip takePhoto;
	public AudioClip nhaiThucAn;
	public AudioClip maiRang;
	public AudioClip chaiToc;
	public AudioClip doNuoc;
	public AudioClip girlCuoi;
	public AudioClip keuDau;
	public AudioClip vanVoiNuoc;
	public AudioClip xaySinhTo;

	/// <summary>
	/// A one-shot does not replace the source's clip, so calls made close together layer over each
	/// other instead of restarting.
	/// </summary>
	public void ItemMove ()
	{
		effectSource.PlayOneShot(itemMove);
	}

	public void Click ()
	{
		effectSource.PlayOneShot(click);
	}

	/// <summary>
	/// CheckList.Stick plays this as the sticker pops in, and level 7 plays it when the wand lands
	/// in the box.
	/// </summary>
	public void SuccessAction ()
	{
		effectSource.PlayOneShot(successAction);
	}

	public void ZoomIn ()
	{
		effectSource.PlayOneShot(zoomIn);
	}

	public void KhenLamDung ()
	{
		effectSource.PlayOneShot(khenLamDung);
	}

	public void GiotNuoc ()
	{
		effectSource.PlayOneShot(giotNuoc);
	}

	public void ZoomOut ()
	{
		effectSource.PlayOneShot(zoomOut);
	}

	public void UongNuoc ()
	{
		effectSource.PlayOneShot(uongNuoc);
	}

	public void KhenDep ()
	{
		effectSource.PlayOneShot(khenDep);
	}

	public void RotNuoc ()
	{
		effectSource.PlayOneShot(rotNuoc);
	}

	/// <summary>
	/// The Cuoi loops in the level managers call this every 10 s for as long as the level runs.
	/// </summary>
	public void ChoLau ()
	{
		effectSource.PlayOneShot(choLau);
	}

	public void DapHop ()
	{
		effectSource.PlayOneShot(dapHop);
	}

	/// <summary>
	/// Banchai plays this once per counted stroke, so up to ten times.
	/// </summary>
	public void DanhRang ()
	{
		effectSource.PlayOneShot(danhRang);
	}

	public void LauKinh ()
	{
		effectSource.PlayOneShot(lauKinh);
	}

	public void NoiDung ()
	{
		effectSource.PlayOneShot(noiDung);
	}

	public void NoiSai ()
	{
		effectSource.PlayOneShot(noiSai);
	}

	public void OnOff ()
	{
		effectSource.PlayOneShot(onOff);
	}

	public void SucMieng ()
	{
		effectSource.PlayOneShot(sucMieng);
	}

	public void XitKeo ()
	{
		effectSource.PlayOneShot(xitKeo);
	}

	public void TakePhoto ()
	{
		effectSource.PlayOneShot(takePhoto);
	}

	public void NhaiThucAn ()
	{
		effectSource.PlayOneShot(nhaiThucAn);
	}

	public void MaiRang ()
	{
		effectSource.PlayOneShot(maiRang);
	}

	public void ChaiToc ()
	{
		effectSource.PlayOneShot(chaiToc);
	}

	public void DoNuoc ()
	{
		effectSource.PlayOneShot(doNuoc);
	}

	public void GirlCuoi ()
	{
		effectSource.PlayOneShot(girlCuoi);
	}

	public void KeuDau ()
	{
		effectSource.PlayOneShot(keuDau);
	}

	public void VanVoiNuoc ()
	{
		effectSource.PlayOneShot(vanVoiNuoc);
	}

	public void XaySinhTo ()
	{
		effectSource.PlayOneShot(xaySinhTo);
	}
}
