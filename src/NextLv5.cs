/*
 * A next button. Pressing shrinks it to 0.8 scale over 0.3 seconds with iTween, then begins
 * growing it back to full size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(Click());
    }

    private IEnumerator Click()
    {
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.3f);
        // NextLevel6 starts right after the grow-back begins, without waiting for it to finish.
        StartCoroutine(level5Manager.NextLevel6());
    }
}
