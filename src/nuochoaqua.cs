/*
 * Correct option: a click plays NoiDung and a 0.5 s effect. It locks luachon[0] and [1] and shows
 * tick[1] for 2 s. It then swaps chondung[0] for chondung[1].
 */
using UnityEngine;
using System.Collections;

public class nuochoaqua : MonoBehaviour {
	public GameObject clickEffec;
	public Lesson1 lesson1;
	public GameObject effect1;
	void OnMouseDown()
	{
		// Am thanh
		SoundManager.Sound.actionSound.NoiDung();
		Destroy(Instantiate(effect1,gameObject.transform.position,Quaternion.identity),0.5f);
		StartCoroutine(Click());
	}
	IEnumerator Click()
	{
		lesson1.luachon[0].GetComponent<BoxCollider2D>().enabled=false;
		lesson1.luachon[1].GetComponent<BoxCollider2D>().enabled=false;
		lesson1.tick[1].SetActive(true);
		// This clears tick[2], which Kemles3 and Nuocsodales2 turn on for wrong picks.
		lesson1.tick[2].SetActive(false);
		yield return new WaitForSeconds(2);
		lesson1.tick[1].SetActive(false);
		lesson1.chondung[0].SetActive(false);
		lesson1.chondung[1].SetActive(true);




	}
}
