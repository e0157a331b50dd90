/*
 * Turns off its own collider when clicked, so further clicks don't start ExitGhepRang again while
 * the collider stays off.
 */
using UnityEngine;

public class ExitGhepRangLv8 : MonoBehaviour
{
	private Level8Manager level8Manager;
	
	void Start ()
	{
		level8Manager = FindObjectOfType<Level8Manager>();
	}
	
	void OnMouseDown()
	{
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		StartCoroutine(level8Manager.ExitGhepRang());
	}
}
