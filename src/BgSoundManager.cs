/*
 * Holds a background audio source and clip list, reached through the static BgSound property.
 */
using UnityEngine;

public class BgSoundManager : MonoBehaviour {

	public bool check;
	public AudioSource audioSource;
	private static BgSoundManager bgSound = null;
	public static BgSoundManager BgSound{
		get{
			if (bgSound == null)
			{
				// The instance is found on first access and then kept across scene loads.
				bgSound = FindObjectOfType<BgSoundManager>();
				DontDestroyOnLoad(bgSound.gameObject);
			}
			return bgSound;
		}
	}
	public AudioClip[] audioClip;
	// Use this for initialization
	void Start () {
		audioSource =  GetComponent<AudioSource>();
	}
}
