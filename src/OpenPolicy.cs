using UnityEngine;

public class OpenPolicy : MonoBehaviour {

	
	public PolycyStart poliStart;
    
    void OnMouseDown()
    {
        // Opens the privacy page through PolycyStart; nothing else changes here.
        poliStart.OpenUrl();
    }
}
