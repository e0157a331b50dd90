/*
 * Clicking this object runs Level8Manager.Skip as a coroutine hosted on this component.
 */
using UnityEngine;

public class SkipLv8 : MonoBehaviour {

	private Level8Manager level8Manager;

	// Use this for initialization
	void Start () {
		level8Manager = FindObjectOfType<Level8Manager> ();
	}
	
	void OnMouseDown(){
		StartCoroutine(level8Manager.Skip());
	}
	 
}
