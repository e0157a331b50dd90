using UnityEngine;

public class ThayNiengRangLv9 : MonoBehaviour {
    Level9Manager level9Manager;

    // Start is called before the first frame update
    void Start() {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

    /// <summary>
    /// Starts IconNiengRang on this behaviour; it stops if this object is deactivated.
    /// </summary>
    private void OnMouseDown() {
        StartCoroutine(level9Manager.IconNiengRang());
    }
}
