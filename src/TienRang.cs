/*
 * Caches this object's own Animator in a public field at Start.
 */
using UnityEngine;

public class TienRang : MonoBehaviour
{
    public Animator tienAnimator;
    private void Start()
    {
        tienAnimator = GetComponent<Animator>();
    }

}
