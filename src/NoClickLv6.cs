using UnityEngine;

public class NoClickLv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    // Start is called before the first frame update
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    void OnMouseDown()
    {
        // Runs on this object, so deactivating it stops the coroutine midway.
        StartCoroutine(level6Manager.NoClick());
    }
}
