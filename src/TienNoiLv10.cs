/*
 * A click runs the Level10Manager's PopupTien coroutine, hosted on this object.
 */
using UnityEngine;

public class TienNoiLv10 : MonoBehaviour
{
	private Level10Manager level10Manager;
	void Start()
	{
		level10Manager = FindObjectOfType<Level10Manager>();
	}

	void OnMouseDown()
	{
		StartCoroutine(level10Manager.PopupTien());
	}

}
