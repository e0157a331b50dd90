/*
 * On click, destroys the background-sound object, shrinks this object and restores it over one
 * second, then loads the SelectLevel scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeLv4 : MonoBehaviour
{

    IEnumerator OnMouseDown()
    {
        Destroy(BgSoundManager.BgSound.gameObject);
        iTween.ScaleTo(gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("SelectLevel");

    }
}
