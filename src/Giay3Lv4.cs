/*
 * Option 3: a click stores 3 in Level4Manager.countGiay, then starts ThayGiay.
 */
using UnityEngine;

public class Giay3Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countGiay = 3;
        StartCoroutine(level4Manager.ThayGiay());
    }
}
