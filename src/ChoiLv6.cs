/*
 * A brush that follows the mouse 20 units in front of the main camera. Pressing enables the
 * collider on chairang and calls Level6Manager.ChoiClick. Releasing sets all three ChaiRangLv6
 * flags to stop its sounds, hides the effect, disables the collider and starts MoveBackChoi.
 */
using UnityEngine;

public class ChoiLv6 : MonoBehaviour {

	public GameObject effect;
	public GameObject chairang;
	public ChaiRangLv6 chai;
	private Level6Manager level6Manager;
	void Start()
	{
		level6Manager = FindObjectOfType<Level6Manager>();
	}
	void OnMouseDrag()
	{
		Vector3 mousePos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,20f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
		transform.position = objPos;
	}
	void OnMouseDown()
	{
		chairang.GetComponent<BoxCollider2D>().enabled = true;
		level6Manager.ChoiClick();
	}
	void OnMouseUp()
	{
		chai.check = true;
		chai.check1 = true;
		chai.check2 = true;
		effect.SetActive(false);
		chairang.GetComponent<BoxCollider2D>().enabled = false;
		StartCoroutine(level6Manager.MoveBackChoi());
	}
}
