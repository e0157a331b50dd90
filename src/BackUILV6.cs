using UnityEngine;

public class BackUILV6 : MonoBehaviour {
	public BackUILV6()
	{
	}
	void OnMouseDown()
	{
		// Relies on the static ScollManager.Scroll being assigned before any press.
		ScollManager.Scroll.BackScroll();
	}
}
