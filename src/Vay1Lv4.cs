/*
 * Option 1: a click stores 1 in Level4Manager.countVay, then starts ThayVay.
 */
using UnityEngine;

public class Vay1Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countVay = 1;
        StartCoroutine(level4Manager.ThayVay());
    }
}
