using UnityEngine;

public class SavePicLv9 : MonoBehaviour {
    Level9Manager level9Manager;

    // Start is called before the first frame update
    void Start() {
        level9Manager = FindObjectOfType<Level9Manager>();
    }

	/// <summary>
	/// Each click starts a new SavePic coroutine; repeated clicks can overlap.
	/// </summary>
	private void OnMouseDown()
	{
        StartCoroutine(level9Manager.SavePic());
    }
}
