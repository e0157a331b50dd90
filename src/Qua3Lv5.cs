/*
 * A fruit dragged with the mouse. A press stores 3 in Level5Manager.countHoaQua and starts
 * ChonHoaQua. Release starts MoveBackHoaQua until the fruit meets a CocST object, and meeting one
 * starts XepHoaQuaCol.
 */
using UnityEngine;

public class Qua3Lv5 : MonoBehaviour
{
    /// <summary>
    /// Set once on CocST contact and never reset, after which dragging and the move-back are both
    /// skipped.
    /// </summary>
    private bool checkMove;

    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDrag()
    {
        if (!checkMove)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        }
    }

    private void OnMouseDown()
    {
        level5Manager.countHoaQua = 3;
        StartCoroutine(level5Manager.ChonHoaQua());
    }

    private void OnMouseUp()
    {
        if (!checkMove)
        {
            StartCoroutine(level5Manager.MoveBackHoaQua());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "CocST")
        {
            checkMove = true;
            StartCoroutine(level5Manager.XepHoaQuaCol());
        }
    }
}
