using UnityEngine;

public class EffectOrder : MonoBehaviour {
	public int sortingOrder;
	public AudioClip[] listHanhDong;
	
	// Use this for initialization
	void Start () {
		// Applied once at Start; later changes to sortingOrder are not picked up.
		GetComponent<Renderer>().sortingOrder = sortingOrder;
		if (listHanhDong.Length > 0)
		{
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
