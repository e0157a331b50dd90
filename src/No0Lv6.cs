using UnityEngine;

public class No0Lv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    // Start is called before the first frame update
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    /// <summary>
    /// Fires on release; countNo is set to 0 before NoThay runs.
    /// </summary>
    void OnMouseUp()
    {
        level6Manager.countNo = 0;
        level6Manager.NoThay();
    }
}
