using UnityEngine;

/// <summary>
/// On both sound icons of a level. Sound off mutes everything through AudioListener.volume.
/// </summary>
public class SoundOnOff : MonoBehaviour {

	public GameObject soundOn;
	public GameObject soundOff;

	void OnMouseDown()
	{
		SoundManager.Sound.checkSoundOff = !SoundManager.Sound.checkSoundOff;
		if (SoundManager.Sound.checkSoundOff)
		{
			AudioListener.volume = 0;
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		else
		{
			AudioListener.volume = 1;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
	}
}
