using UnityEngine;

public class Bo2Lv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    // Start is called before the first frame update
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    /// <summary>
    /// Fires on release; countQuanAo is set to 2 before QuanThay runs.
    /// </summary>
    void OnMouseUp()
    {
        level6Manager.countQuanAo = 2;
        level6Manager.QuanThay();
    }
}
