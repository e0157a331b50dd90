/*
 * Handles pressing and releasing mu[4]: pressing sets countMu to 4 and calls GhepMuDrag, and
 * releasing either runs MoveBackMu when not overlapping a "thung1" trigger or compares horizontal
 * distances to manhmuPos[4] and manhmuPos[3]. The trigger callbacks keep check current.
 */
using UnityEngine;

public class Mu4Lv10 : MonoBehaviour
{
    private bool check;

    private Level10Manager level10Manager;
    // Start is called before the first frame update
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDown()
    {
        level10Manager.countMu = 4;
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
            // If the two distances are exactly equal, neither branch runs and no coroutine starts.
            if (Mathf.Abs(level10Manager.mu[4].transform.position.x - level10Manager.manhmuPos[4].transform.position.x) <
                Mathf.Abs(level10Manager.mu[4].transform.position.x - level10Manager.manhmuPos[3].transform.position.x))
            {
                StartCoroutine(level10Manager.GhepMu());
            }
            else if (Mathf.Abs(level10Manager.mu[4].transform.position.x - level10Manager.manhmuPos[4].transform.position.x) >
                   Mathf.Abs(level10Manager.mu[4].transform.position.x - level10Manager.manhmuPos[3].transform.position.x))
            {
                StartCoroutine(level10Manager.GhepNgocPhai());
            }
        }
    }

    /// <summary>
    /// Using Stay rather than Enter sets check again on every physics step while the overlap lasts.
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
