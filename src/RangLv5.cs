/*
 * A draggable piece. Pressing calls Level5Manager.ClickRang, and release starts MoveBackRang.
 * Touching a thung3 object latches check, which ends dragging and the move-back, and starts
 * CatRang.
 */
using UnityEngine;

public class RangLv5 : MonoBehaviour
{
    /// <summary>
    /// Only ever set true, so once set the piece can no longer be dragged or sent back.
    /// </summary>
    private bool check;

    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        }
    }

    private void OnMouseDown()
    {
        level5Manager.ClickRang();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level5Manager.MoveBackRang());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "thung3")
        {
            check = true;
            StartCoroutine(level5Manager.CatRang());
        }
    }
}
