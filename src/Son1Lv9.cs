/*
 * Finds the scene's Level9Manager at start. On click, sets countSon to 1 and starts ThaySon here.
 */
using UnityEngine;

public class Son1Lv9 : MonoBehaviour
{
    private Level9Manager level9Manager;

    private void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

    void OnMouseDown()
    {
        level9Manager.countSon = 1;
        StartCoroutine(level9Manager.ThaySon());
    }
}
