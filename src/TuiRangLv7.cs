/*
 * Lets the player drag this object until it touches a collider tagged trangphuc. From then on
 * check keeps it where it is, releasing it no longer calls MoveBackTuiRang, and the manager's
 * RacTuiPhep coroutine runs.
 */
using UnityEngine;

public class TuiRangLv7 : MonoBehaviour
{
	private bool check;
	private Level7Manager level7Manager;
	
	void Start ()
	{
		level7Manager = FindObjectOfType<Level7Manager>();
	}
	
	void OnMouseDrag()
	{
		if (!check)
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
		level7Manager.ClickTuiRang();
	}
	void OnMouseUp()
	{
		if (!check)
		{
			StartCoroutine(level7Manager.MoveBackTuiRang());
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "trangphuc")
		{
			check = true;
			StartCoroutine(level7Manager.RacTuiPhep());
		}
	}
}
