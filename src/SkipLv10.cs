/*
 * A click runs the Level10Manager's Skip coroutine, hosted on this object.
 */
using UnityEngine;

public class SkipLv10 : MonoBehaviour
{
	private Level10Manager level10Manager;
	void Start()
	{
		level10Manager = FindObjectOfType<Level10Manager>();
	}

	void OnMouseDown()
	{
		StartCoroutine(level10Manager.Skip());
	}
}
