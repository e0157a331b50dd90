using UnityEngine;

public class Len1Lv9 : MonoBehaviour
{
    Level9Manager level9Manager;

    // Start is called before the first frame update
    void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

    /// <summary>
    /// Index 1 is assigned first, so it is already set when the coroutine starts.
    /// </summary>
    private void OnMouseDown()
    {
        level9Manager.countLen = 1;
        StartCoroutine(level9Manager.ThayLens());
    }
}
