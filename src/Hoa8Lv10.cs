/*
 * Drag handler for a piece run by the shared Level10Manager. A press sets countHoa to 8 and calls
 * GhepHoaDrag; release runs GhepHoa over an "xeptui" collider, otherwise MoveBackHoa.
 */
using UnityEngine;

public class Hoa8Lv10 : MonoBehaviour
{
    bool check;
    private Level10Manager level10Manager;

    private void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {
        level10Manager.countHoa = 8;
        level10Manager.GhepHoaDrag();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackHoa());
        }
        else if (check)
        {
            StartCoroutine(level10Manager.GhepHoa());
        }
    }

    /// <summary>
    /// Set on each physics step while touching "xeptui" and cleared on exit, so the release reads
    /// the current contact.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "xeptui")
        {
            check = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "xeptui")
        {
            check = false;
        }
    }
}
