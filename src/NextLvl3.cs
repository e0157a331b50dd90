/*
 * A click shrinks this button to 0.7 and back over 1 s. It then starts level3Manager.NextLevel4 on
 * this component to leave the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextLvl3 : MonoBehaviour
{
    public Level3Manager level3Manager;
    private void OnMouseDown()
    {
        StartCoroutine(Click());
    }
    IEnumerator Click()
    {

        iTween.ScaleTo(gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(level3Manager.NextLevel4());
    }
}
