/*
 * A dragged tool that tracks the mouse 20 units ahead of the main camera. Pressing enables the
 * collider on dokeo and calls Level6Manager.KeoClick. Releasing sets every DoKeoLv6 flag so its
 * sound loops end, hides the effect, turns the collider off and starts MoveBackKeo.
 */
using UnityEngine;

public class KeoLv6 : MonoBehaviour {

	public GameObject dokeo;
	public GameObject effect;
	public DoKeoLv6 keo;
	private Level6Manager level6Manager;

	void Start () {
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
		dokeo.GetComponent<BoxCollider2D>().enabled = true;
		level6Manager.KeoClick();
	}
	void OnMouseUp()
	{
		keo.check = true;
		keo.check2 = true;
		keo.check3 = true;
		effect.SetActive(false);
		dokeo.GetComponent<BoxCollider2D>().enabled = false;
		StartCoroutine(level6Manager.MoveBackKeo());
	}
}
