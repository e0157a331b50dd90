/*
 * Wrong option: a click plays NoiSai, shows a 0.5 s click effect and turns on lesson1.tick[2].
 */
using UnityEngine;

public class Nuocsodales2 : MonoBehaviour {

	public GameObject clickEffec;
	public Lesson1 lesson1;

	void OnMouseDown()
	{
		// Am thanh
		SoundManager.Sound.actionSound.NoiSai();
		// Hieu ung click
		Destroy(Instantiate(clickEffec,gameObject.transform.position,Quaternion.identity),0.5f);

		lesson1.tick[2].SetActive(true);
	}
}
