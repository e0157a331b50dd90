/*
 * Drag handler for a piece run by the shared Level10Manager. A press sets countMu to 1 and calls
 * GhepMuDrag; release runs GhepMu over a "thung1" collider, otherwise MoveBackMu.
 */
using UnityEngine;

public class Mu1Lv10 : MonoBehaviour
{
    bool check;
    private Level10Manager level10Manager;

    private void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    /// <summary>
    /// Index 1 is written before GhepMuDrag runs; pressing any other piece overwrites the shared
    /// countMu with its own index.
    /// </summary>
    private void OnMouseDown()
    {
        level10Manager.countMu = 1;
        level10Manager.GhepMuDrag();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackMu());
        }
        else if (check)
        {
            StartCoroutine(level10Manager.GhepMu());
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "thung1")
        {
            check = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "thung1")
        {
            check = false;
        }
    }
}
