/*
 * Drags this object with the cursor at depth 20 while HutNuocLv8.check is false; a press always
 * calls Level8Manager.VoiHutDrag.
 */
using UnityEngine;

public class VoiHutDragLv8 : MonoBehaviour {
    
	private Level8Manager level8Manager;
	private HutNuocLv8 hutnuoc;

	private void Start(){
		level8Manager = FindObjectOfType<Level8Manager> ();
		hutnuoc = FindObjectOfType<HutNuocLv8> ();
	}

	void OnMouseDrag(){
		if (hutnuoc.check == false) {
			Vector3 vector3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20);
			Vector3 pos = Camera.main.ScreenToWorldPoint (vector3);
			transform.position = pos;
		}
	}

	void OnMouseDown(){
		level8Manager.VoiHutDrag();
	}

	void OnMouseUp(){
		// Releasing while check is false sets check1, then starts the return move.
		if (hutnuoc.check == false) {
			hutnuoc.check1 = true;
			StartCoroutine (level8Manager.MoveBackVoiHut ());
		}
	}
}
