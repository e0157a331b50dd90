/*
 * Clicking this object starts Level10Manager's IconGhepMu coroutine on this component, using the
 * manager located in Start.
 */
using UnityEngine;

public class GhepMuLv10 : MonoBehaviour
{
    private Level10Manager level10Manager;
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level10Manager.IconGhepMu());
    }
}
