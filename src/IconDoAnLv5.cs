/*
 * A click starts Level5Manager's IconXepDoAn coroutine, hosted on this GameObject.
 */
using UnityEngine;

public class IconDoAnLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;
    void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    void OnMouseDown()
    {
        StartCoroutine(level5Manager.IconXepDoAn());
    }
}
