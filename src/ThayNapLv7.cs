/*
 * On press, this spawns the manager's clickEffect at this object, destroys the effect after 2
 * seconds and calls ClickThayNap.
 */
using UnityEngine;

public class ThayNapLv7 : MonoBehaviour {
	private Level7Manager level7Manager;

	// Use this for initialization
	void Start () {
		level7Manager = FindObjectOfType<Level7Manager> ();
	}

	void OnMouseDown(){
		Destroy (Instantiate (level7Manager.clickEffect, gameObject.transform.position, Quaternion.identity), 2f);
		level7Manager.ClickThayNap ();
	}
}
