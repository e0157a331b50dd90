/*
 * Clicking this object calls Skip on the assigned Level1Manager.
 */
using UnityEngine;

public class SkipLevel1 : MonoBehaviour
{
    public Level1Manager level1Manager;

    void OnMouseDown()
    {
        level1Manager.Skip();
    }
}
