using UnityEngine;

public class SkipLvl4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once, so a Level4Manager must be in the scene before any tap.
        level4Manager = FindObjectOfType<Level4Manager>();
    }

    void OnMouseDown()
    {
        level4Manager.Skip();
    }
}
