using UnityEngine;

public class TakePicLv9 : MonoBehaviour {

	private Level9Manager level9Manager;

	// Use this for initialization
	void Start () {
		level9Manager = FindObjectOfType<Level9Manager>();
	}

	void OnMouseDown()
	{
		// Run on the manager, so hiding this button does not stop it. TakePic hides the button itself.
		level9Manager.StartCoroutine(level9Manager.TakePic());
	}
}
