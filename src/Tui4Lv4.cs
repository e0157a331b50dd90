/*
 * Option 4: a click stores 4 in Level4Manager.countTui, then starts ThayTui.
 */
using UnityEngine;

public class Tui4Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countTui = 4;
        StartCoroutine(level4Manager.ThayTui());
    }
}
