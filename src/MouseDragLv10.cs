/*
 * Moves the object to follow the pointer while dragged, projected 20 units from the main camera.
 */
using UnityEngine;

public class MouseDragLv10 : MonoBehaviour
{

	void OnMouseDrag()
	{
		Vector3 mousePosition=new Vector3(Input.mousePosition.x,Input.mousePosition.y,20);
		Vector3 objPosition=Camera.main.ScreenToWorldPoint(mousePosition);
		transform.position=objPosition;
	}

}
