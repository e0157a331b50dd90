/*
 * On click, loads the Start scene and destroys the shared SoundManager object.
 */
using UnityEngine;

public class HomeSelect : MonoBehaviour {


	void OnMouseDown ()
	{
		Application.LoadLevel("Start");
		Destroy (SoundManager.Sound.gameObject);
	}
}
