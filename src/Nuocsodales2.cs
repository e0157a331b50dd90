using UnityEngine;

public class Nuocsodales2 : MonoBehaviour {

	public GameObject clickEffec;
	public Lesson1 lesson1;

	void OnMouseDown()
	{
		// Am thanh
		SoundManager.Sound.actionSound.NoiSai();
		// Hieu ung click
		GameObject effect=Instantiate(clickEffec,gameObject.transform.position,Quaternion.identity);
		Destroy(effect,0.5f);

		// Shares tick[2] with Kemles3, so both wrong picks show one mark.
		lesson1.tick[2].SetActive(true);
	}
}
