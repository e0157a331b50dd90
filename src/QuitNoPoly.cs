/*
 * On click, closes the quit dialog and allows Escape again through PolicyStart.Resume.
 */
using UnityEngine;

public class QuitNoPoly : MonoBehaviour {
	public PolicyStart poly;

	void OnMouseDown()
	{
		poly.Resume ();
	}
}
