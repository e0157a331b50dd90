/*
 * Clicking this object calls ExitPic on the scene's Level9Manager, looked up at Start.
 */
using UnityEngine;

public class ExitPicLv9 : MonoBehaviour {

	private Level9Manager level9Manager;

	// Use this for initialization
	void Start () {
		level9Manager = FindObjectOfType<Level9Manager> ();
	}
	
	void OnMouseDown(){
		level9Manager.ExitPic();
	}

}
