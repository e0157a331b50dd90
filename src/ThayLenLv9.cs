using UnityEngine;

public class ThayLenLv9 : MonoBehaviour {
    Level9Manager level9Manager;

    // Start is called before the first frame update
    void Start() {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

    /// <summary>
    /// Starts IconLens on this behaviour; it stops if this object is deactivated.
    /// </summary>
    private void OnMouseDown() {
        StartCoroutine(level9Manager.IconLens());
    }
}
