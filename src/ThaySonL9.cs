/*
 * Finds the scene's Level9Manager at start. On click, starts its IconSon coroutine on this object.
 */
using UnityEngine;

public class ThaySonL9 : MonoBehaviour
{
    private Level9Manager level9Manager;

    private void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

    void OnMouseDown()
    {
        StartCoroutine(level9Manager.IconSon());
    }
}
