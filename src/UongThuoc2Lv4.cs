/*
 * A click starts Level4Manager's UongThuoc3 coroutine, hosted on this GameObject.
 */
using UnityEngine;

public class UongThuoc2Lv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        StartCoroutine(level4Manager.UongThuoc3());
    }
}
