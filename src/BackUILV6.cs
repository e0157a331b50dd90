using UnityEngine;

public class BackUILV6 : MonoBehaviour {
	void OnMouseDown()
	{
		// Relies on the static ScrollManager.Scroll being assigned before any press.
		ScrollManager.Scroll.BackScroll();
	}
}
