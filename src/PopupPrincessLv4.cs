using UnityEngine;

public class PopupPrincessLv4 : MonoBehaviour
{
    private Level4Manager level4Manager;
    // Start is called before the first frame update
    void Start()
    {
        level4Manager = FindObjectOfType<Level4Manager>();
    }

    void OnMouseDown()
    {
        // This coroutine belongs to the popup and stops if it is deactivated or destroyed.
        StartCoroutine(level4Manager.ClickPopupPrincess());
    }
}
