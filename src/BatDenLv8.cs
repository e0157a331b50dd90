/*
 * Clicking this object starts the level manager's BatDen coroutine.
 */
using UnityEngine;

public class BatDenLv8 : MonoBehaviour
{
	private Level8Manager level8Manager;
	
	void Start ()
	{
		level8Manager = FindObjectOfType<Level8Manager>();
	}
	
	void OnMouseDown()
	{
		StartCoroutine(level8Manager.BatDen());
	}
}
