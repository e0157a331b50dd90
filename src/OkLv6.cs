/*
 * Clicking this object starts Level6Manager.OKClick as a coroutine run by this object.
 */
using UnityEngine;

public class OkLv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    private void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(level6Manager.OKClick());
    }
}
