/*
 * Option 0: a click stores 0 in Level4Manager.countTui, then starts ThayTui.
 */
using UnityEngine;

public class Tui0Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countTui = 0;
        StartCoroutine(level4Manager.ThayTui());
    }
}
