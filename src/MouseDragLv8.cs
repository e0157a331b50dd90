/*
 * While dragged, the object follows the cursor at depth 20 from the main camera.
 */
using UnityEngine;

public class MouseDragLv8 : MonoBehaviour {

	void OnMouseDrag(){
		Vector3 vector3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 pos = Camera.main.ScreenToWorldPoint(vector3);
		transform.position = pos;
	}
}
