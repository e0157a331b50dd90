/*
 * Button that, when clicked, plays a short press animation and then starts Level4Manager's
 * NextLevel5 coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextLv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    // Start is called before the first frame update
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }
    /// <summary>
    /// Unity runs this as a coroutine: it scales to 0.7 over 0.5 s, back to 1 over 0.5 s, so
    /// NextLevel5 starts about one second after the click.
    /// </summary>
    IEnumerator OnMouseDown()
    {
        iTween.ScaleTo(gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(level4Manager.NextLevel5());
    }
}
