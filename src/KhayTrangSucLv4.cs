/*
 * A click starts Level4Manager's KhayTrangSuc coroutine and, alongside it, a press animation that
 * scales this object to 0.8 over 0.3 seconds and back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KhayTrangSucLv4 : MonoBehaviour
{
    Level4Manager level4Manager;

    // Use this for initialization
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }

    void OnMouseDown()
    {
        StartCoroutine(level4Manager.KhayTrangSuc());
        StartCoroutine(Click());
    }

    IEnumerator Click()
    {
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.3f);
    }
}
