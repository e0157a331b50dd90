/*
 * Clicking this object starts Level6Manager's KhayKeo coroutine on this component.
 */
using UnityEngine;

public class KhayKeoLv6 : MonoBehaviour
{
    Level6Manager level6Manager;
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }
    void OnMouseDown()
    {
        StartCoroutine(level6Manager.KhayKeo());
    }
}
