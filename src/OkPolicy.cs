/*
 * On click, runs PolicyStart's Ok sequence as a coroutine on this object.
 */
using UnityEngine;

public class OkPolicy : MonoBehaviour {

    public PolicyStart poliStart;
    
    void OnMouseDown()
    {
        StartCoroutine(poliStart.Ok());
    }
}
