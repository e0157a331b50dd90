using UnityEngine;

public class SoundManager : MonoBehaviour {

	public ActionSound actionSound;
	public bool checkSoundOff;
	private static SoundManager sound = null;
	public static SoundManager Sound{
		get{
			if (sound == null)
			{
				sound = FindObjectOfType<SoundManager>();
				// Only the first read of Sound marks the found object to survive scene loads.
				DontDestroyOnLoad(sound.gameObject);
			}
			return sound;
		}
	}

	void Awake () {
		// The toggle mutes through AudioListener.volume, which outlives a SoundManager destroyed by HomeSelect.
		checkSoundOff = AudioListener.volume == 0;
	}
}
