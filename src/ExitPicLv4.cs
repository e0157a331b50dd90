/*
 * Forwards a click on this object to the scene's Level4Manager by calling ExitPic.
 */
using UnityEngine;

public class ExitPicLv4 : MonoBehaviour
{
    Level4Manager level4Manager;

	// Use this for initialization
	void Start ()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
	}
	
	void OnMouseDown () {

        level4Manager.ExitPic();
	}
}
