/*
 * While dragged, moves the object to the mouse point 20 units in front of the main camera.
 */
using UnityEngine;

public class MouseDragLv5 : MonoBehaviour
{
    private void OnMouseDrag()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
    }
}
