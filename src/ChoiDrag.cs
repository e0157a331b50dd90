/*
 * Lets the player drag this object with the mouse until ChoiLauLv8.check is set. Releasing it sets
 * check1 and check2 and runs the manager's MoveBackChoi coroutine.
 */
using UnityEngine;

public class ChoiDrag : MonoBehaviour
{
	private Level8Manager level8Manager;
	private ChoiLauLv8 choilau;
	
	void Start ()
	{
		level8Manager = FindObjectOfType<Level8Manager>();
		choilau = FindObjectOfType<ChoiLauLv8>();
	}
	
	void OnMouseDrag()
	{
		if (!choilau.check)
		{
			// A z of 20 is the distance from the camera at which the mouse point is projected into
			// the world.
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
			Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
			transform.position = objPos;
		}
	}
	void OnMouseDown()
	{
		level8Manager.ChoiDrag();
	}
	void OnMouseUp()
	{
		if (!choilau.check)
		{
			// Setting both flags ends any MaiRang sound loop still running in ChoiLauLv8.
			choilau.check1 = true;
			choilau.check2 = true;
			StartCoroutine(level8Manager.MoveBackChoi());
		}
	}
}
