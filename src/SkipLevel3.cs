using UnityEngine;

public class SkipLevel3 : MonoBehaviour
{
    public Level3Manager level3Manager;
    /// <summary>
    /// Tapping this collider hands the whole skip to Level3Manager.Skip.
    /// </summary>
    void OnMouseDown()
    {
        level3Manager.Skip();
    }
}
