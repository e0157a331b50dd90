/*
 * Clicking this object moves the ScrollManager panel with NextScroll.
 */
using UnityEngine;

public class NextUILv6 : MonoBehaviour
{
    void OnMouseDown()
    {
        ScrollManager.Scroll.NextScroll();
    }
}
