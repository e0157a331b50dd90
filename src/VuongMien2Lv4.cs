/*
 * Option 2: a click stores 2 in Level4Manager.countVuongMien, then starts ThayVuongMien.
 */
using UnityEngine;

public class VuongMien2Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countVuongMien = 2;
        StartCoroutine(level4Manager.ThayVuongMien());
    }
}
