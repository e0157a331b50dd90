/*
 * A click calls Level4Manager.SavePic directly, as a plain method rather than a coroutine.
 */
using UnityEngine;

public class SavePicLv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }

    void OnMouseDown()
    {
        level4Manager.SavePic();
    }
}
