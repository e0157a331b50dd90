/*
 * A click destroys the background-sound object and shrinks this button to 0.7 and back over 1 s.
 * It then loads "SelectLevel".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeLvl3 : MonoBehaviour
{
    private void OnMouseDown()
    {
        Destroy(BgSoundManager.BgSound.gameObject);
        StartCoroutine(Click());
    }
    IEnumerator Click()
    {

        iTween.ScaleTo(gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("SelectLevel");
    }
}
