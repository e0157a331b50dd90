using UnityEngine;

public class BackUILV6 : MonoBehaviour {
	public BackUILV6()
	{
	}
	void OnMouseDown()
	{
		// Relies on the static ScrollManager.Scroll being assigned before any press.
		ScrollManager.Scroll.BackScroll();
	}
}
