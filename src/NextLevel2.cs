using UnityEngine;
using System.Collections;

/// <summary>
/// Each click starts a new Click coroutine, so repeated clicks overlap their tweens and each one
/// advances the level again.
/// </summary>
public class NextLevel2 : MonoBehaviour {

    public Level2Manager level2Manager;
    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        StartCoroutine(Click());
    }
    IEnumerator Click()
    {
        iTween.ScaleTo(gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        // Runs about one second after the click: 0.5 s shrink plus 0.5 s regrow.
        StartCoroutine(level2Manager.NextLevel3());
    }
}
