/*
 * Clicking this object starts Level6Manager.Skip as a coroutine run by this object.
 */
using UnityEngine;

public class SkipLv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    private void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    void OnMouseDown()
    {
        StartCoroutine(level6Manager.Skip());
    }
}
