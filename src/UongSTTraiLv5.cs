/*
 * Draggable object for Level5Manager: pressing it sets countLy to 1 and starts UongST, and
 * dragging keeps it under the pointer. Releasing it starts MoveBackSTTrai, while entering a
 * "vetban1" or "vetban2" trigger sets checkTrai to 1 or 2 and starts UongSTTraiCol.
 */
using UnityEngine;

public class UongSTTraiLv5 : MonoBehaviour
{
    /// <summary>
    /// Once a tagged trigger sets this, dragging stops and release no longer starts MoveBackSTTrai.
    /// </summary>
    private bool check = false;
    private Level5Manager level5Manager;
    void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    void OnMouseDrag()
    {
        if (check == false)
        {
            // The z of 20 is the distance from the main camera that ScreenToWorldPoint projects
            // onto.
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        }
    }
    void OnMouseDown()
    {
        level5Manager.countLy = 1;
        StartCoroutine(level5Manager.UongST());
    }
    void OnMouseUp()
    {
        if (check == false)
        {
            StartCoroutine(level5Manager.MoveBackSTTrai());
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "vetban1")
        {
            check = true;
            level5Manager.checkTrai = 1;
            StartCoroutine(level5Manager.UongSTTraiCol());
        }
        if (other.tag == "vetban2")
        {
            level5Manager.checkTrai = 2;
            check = true;
            StartCoroutine(level5Manager.UongSTTraiCol());
        }
    }
}
