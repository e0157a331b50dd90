/*
 * On click, quits the application through the linked PolicyStart.
 */
using UnityEngine;

public class QuitYesPoly : MonoBehaviour {
	public PolicyStart poly;

	void OnMouseDown()
	{
		poly.QuitGame ();
	}
}
