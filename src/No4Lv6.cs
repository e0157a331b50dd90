using UnityEngine;

public class No4Lv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    // Start is called before the first frame update
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    /// <summary>
    /// Fires on release; countNo is set to 4 before NoThay runs.
    /// </summary>
    void OnMouseUp()
    {
        level6Manager.countNo = 4;
        level6Manager.NoThay();
    }
}
