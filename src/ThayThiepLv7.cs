using UnityEngine;

/// <summary>
/// Category button that opens the card choices.
/// </summary>
public class ThayThiepLv7 : MonoBehaviour
{
    private Level7Manager level7Manager;

    // Start is called before the first frame update
    void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    void OnMouseDown()
    {
        // The click effect removes itself after 2 seconds.
        Destroy(Instantiate(level7Manager.clickEffect, gameObject.transform.position, Quaternion.identity), 2f);
        level7Manager.ClickThayThiep();
    }
}
