/*
 * A click starts Level4Manager's UongThuoc2 coroutine, hosted on this GameObject.
 */
using UnityEngine;

public class UongThuocLv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    void OnMouseDown()
    {
        StartCoroutine(level4Manager.UongThuoc2());
    }
}
