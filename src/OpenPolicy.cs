using UnityEngine;

public class OpenPolicy : MonoBehaviour {

	
	public PolicyStart poliStart;
    
    void OnMouseDown()
    {
        // Opens the privacy page through PolicyStart; nothing else changes here.
        poliStart.OpenUrl();
    }
}
