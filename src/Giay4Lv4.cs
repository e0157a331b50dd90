/*
 * Option 4: a click stores 4 in Level4Manager.countGiay, then starts ThayGiay.
 */
using UnityEngine;

public class Giay4Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countGiay = 4;
        StartCoroutine(level4Manager.ThayGiay());
    }
}
