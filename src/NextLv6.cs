/*
 * On click, pulses this object's scale down and back, then starts Level6Manager.NextLevel7.
 */
using UnityEngine;

public class NextLv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    private void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    /// <summary>
    /// Unity runs an IEnumerator OnMouseDown as a coroutine, so the 0.3 s wait comes before the
    /// scale is restored.
    /// </summary>
    System.Collections.IEnumerator OnMouseDown()
    {
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.3f);
        StartCoroutine(level6Manager.NextLevel7());
    }
}
