/*
 * On click, shrinks this object to 0.8 scale and back using 0.3-second iTween tweens, then starts
 * the level manager's Next coroutine, which is found once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextLv10 : MonoBehaviour {
    Level9Manager level9Manager;

    // Start is called before the first frame update
    void Start() {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

	private void OnMouseDown()
	{
        StartCoroutine(Click());
    }

    IEnumerator Click()
    {
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.3f);
        // Next begins at once, while the scale-back tween is still running.
        StartCoroutine(level9Manager.Next());
    }
}
