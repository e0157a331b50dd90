/*
 * Option 3: a click stores 3 in Level4Manager.countTrangSuc, then starts ThayTrangSuc.
 */
using UnityEngine;

public class TrangSuc3Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        level4Manager.countTrangSuc = 3;
        StartCoroutine(level4Manager.ThayTrangSuc());
    }
}
