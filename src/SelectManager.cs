using UnityEngine;

public class SelectManager : MonoBehaviour {

	// The ten level tiles, level 1 first.
	public GameObject[] level;

	// Use this for initialization
	void Start () {
		// Level 1 is always open; the others are opened by finishing the level before.
		PlayerPrefs.SetInt("level1", 1);
		for (int i = 0; i < level.Length; i++) {
			// Tile i is unlocked when "level" + (i+1) holds i+1; locked tiles cannot be tapped.
			bool unlocked = PlayerPrefs.GetInt("level" + (i + 1)) == i + 1;
			level[i].GetComponent<BoxCollider2D>().enabled = unlocked;
			level[i].GetComponent<Animator>().enabled = unlocked;
		}
	}
}
