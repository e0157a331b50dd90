/*
 * Finds the scene's Level9Manager at start. On click, sets countPhan to 3 and starts ThayPhan on
 * this object.
 */
using UnityEngine;

public class Phan3Lv9 : MonoBehaviour
{
    private Level9Manager level9Manager;

    private void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

    void OnMouseDown()
    {
        level9Manager.countPhan = 3;
        StartCoroutine(level9Manager.ThayPhan());
    }
}
