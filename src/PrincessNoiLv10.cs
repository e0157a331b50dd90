/*
 * A click runs the Level10Manager's PopupPrincess coroutine, hosted on this object rather than on
 * the manager.
 */
using UnityEngine;

public class PrincessNoiLv10 : MonoBehaviour
{
	private Level10Manager level10Manager;
	void Start()
	{
		level10Manager = FindObjectOfType<Level10Manager>();
	}

	void OnMouseDown()
	{
		StartCoroutine(level10Manager.PopupPrincess());
	}

}
