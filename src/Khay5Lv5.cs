/*
 * Pressing this tray stores 5 in Level5Manager.countDoAn and starts XepDoAn. Releasing starts
 * MoveBackFood unless a thucan object has been touched, and every contact with one starts
 * XepDoAnCol.
 */
using UnityEngine;

public class Khay5Lv5 : MonoBehaviour
{
    /// <summary>
    /// Latches on touching "thucan"; afterwards mouse-up no longer calls MoveBackFood.
    /// </summary>
    private bool checkCol;

    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDown()
    {
        // This is the shared index, and the most recently pressed tray's number replaces any
        // earlier one.
        level5Manager.countDoAn = 5;
        StartCoroutine(level5Manager.XepDoAn());
    }

    private void OnMouseUp()
    {
        if (!checkCol)
        {
            StartCoroutine(level5Manager.MoveBackFood());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "thucan")
        {
            checkCol = true;
            StartCoroutine(level5Manager.XepDoAnCol());
        }
    }
}
