using UnityEngine;

public class Giay4Lv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    // Start is called before the first frame update
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    /// <summary>
    /// Fires on release; countGiay is set to 4 before GiayThay runs.
    /// </summary>
    void OnMouseUp()
    {
        level6Manager.countGiay = 4;
        level6Manager.GiayThay();
    }
}
