/*
 * Drag handler for a piece run by the shared Level10Manager. A press sets countMu to 3 and calls
 * GhepMuDrag, and a release away from any "thung1" collider runs MoveBackMu. A release over such a
 * collider chooses between two targets.
 */
using UnityEngine;

public class Mu3Lv10 : MonoBehaviour
{
    bool check;
    private Level10Manager level10Manager;

    private void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {
        level10Manager.countMu = 3;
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
            // Picks the nearer target by x distance alone. With mu[3] at x 1, manhmuPos[3] at 0
            // and manhmuPos[4] at 3, 1 < 2, so GhepMu runs. Being nearer manhmuPos[4] runs
            // GhepNgocTrai instead, and an exact tie starts neither.
            if(Mathf.Abs(level10Manager.mu[3].transform.position.x - level10Manager.manhmuPos[3].transform.position.x) <
                Mathf.Abs(level10Manager.mu[3].transform.position.x - level10Manager.manhmuPos[4].transform.position.x))
            {
                StartCoroutine(level10Manager.GhepMu());
            }
            else if (Mathf.Abs(level10Manager.mu[3].transform.position.x - level10Manager.manhmuPos[3].transform.position.x) >
                Mathf.Abs(level10Manager.mu[3].transform.position.x - level10Manager.manhmuPos[4].transform.position.x))
            {
                StartCoroutine(level10Manager.GhepNgocTrai());
            }
        }
    }

    /// <summary>
    /// Set on each physics step while touching "thung1" and cleared on exit.
    /// </summary>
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
