/*
 * Option 3: a click stores 3 in Level4Manager.countVay, then starts ThayVay.
 */
using UnityEngine;

public class Vay3Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countVay = 3;
        StartCoroutine(level4Manager.ThayVay());
    }
}
