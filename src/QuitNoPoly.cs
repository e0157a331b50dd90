using UnityEngine;

public class QuitNoPoly : MonoBehaviour {
	public PolycyStart poly;

	void OnMouseDown()
	{
		// Resume hides the prompt and clears checkQuit so Escape works again.
		poly.Resume ();
	}
}
