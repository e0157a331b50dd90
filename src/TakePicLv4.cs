using UnityEngine;

public class TakePicLv4 : MonoBehaviour {

	private Level4Manager level4Manager;

	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
	}

	void OnMouseDown()
	{
		// ImageInvi leaves the camera button, setting and next up; SavePic and ExitPic show them again.
		level4Manager.takePic.GetComponent<BoxCollider2D>().enabled = false;
		level4Manager.takePic.GetComponent<SpriteRenderer>().enabled = false;
		level4Manager.setting.SetActive(false);
		level4Manager.next.SetActive(false);
		// Run on the manager, so hiding this button does not stop it.
		level4Manager.StartCoroutine(level4Manager.ImageInvi());
	}
}
