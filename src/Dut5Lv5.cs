/*
 * Item 5 for the scene's Level5Manager: pressing it writes 5 to countGapDo and starts GapDoAn.
 * Touching a "vetban1" or "vetban2" trigger updates that target's flag and counter and starts its
 * coroutine.
 */
using UnityEngine;

public class Dut5Lv5 : MonoBehaviour
{
    private Level5Manager level5Manager;
    /// <summary>
    /// Set by the first tagged trigger and never cleared, so from then on OnMouseUp no longer
    /// starts MoveBackGapDo.
    /// </summary>
    private bool check = false;
    void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    void OnMouseDown()
    {
        level5Manager.countGapDo = 5;
        StartCoroutine(level5Manager.GapDoAn());
    }
    void OnMouseUp()
    {
        if (check == false)
        {
            StartCoroutine(level5Manager.MoveBackGapDo());
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "vetban1")
        {
            check = true;
            level5Manager.checkMiengVua = true;
            level5Manager.countVuaAn = level5Manager.countVuaAn + 1;
            StartCoroutine(level5Manager.DutDoAnCol());
        }
        if (other.tag == "vetban2")
        {
            check = true;
            level5Manager.checkMiengCongChua = true;
            level5Manager.countCongChuaAn = level5Manager.countCongChuaAn + 1;
            StartCoroutine(level5Manager.DutDoAnCol1());
        }
    }
}
