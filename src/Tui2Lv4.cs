/*
 * Option 2: a click stores 2 in Level4Manager.countTui, then starts ThayTui.
 */
using UnityEngine;

public class Tui2Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countTui = 2;
        StartCoroutine(level4Manager.ThayTui());
    }
}
