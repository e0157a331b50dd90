/*
 * A press starts Level5Manager.Skip as a coroutine run on this button.
 */
using UnityEngine;

public class SkipLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(level5Manager.Skip());
    }
}
