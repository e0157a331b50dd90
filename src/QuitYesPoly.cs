using UnityEngine;

public class QuitYesPoly : MonoBehaviour {
	public PolycyStart poly;

	void OnMouseDown()
	{
		// Application.Quit does nothing in the editor.
		poly.QuitGame ();
	}
}
