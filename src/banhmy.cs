/*
 * Correct option: a click plays NoiDung and a 0.5 s effect. It locks luachon[2] and [3] and shows
 * tick[0] for 2 s. It then swaps chondung[1] for chondung[2].
 */
using UnityEngine;
using System.Collections;

public class banhmy : MonoBehaviour {
	public GameObject effect1;
	public GameObject clickEffec;
	public Lesson1 lesson1;


	void OnMouseDown()
	{
		// Am thanh
		SoundManager.Sound.actionSound.NoiDung();
		Destroy(Instantiate(effect1,gameObject.transform.position,Quaternion.identity),0.5f);
		StartCoroutine(Click());


	}
	IEnumerator Click()
	{
		lesson1.luachon[2].GetComponent<BoxCollider2D>().enabled=false;
		lesson1.luachon[3].GetComponent<BoxCollider2D>().enabled=false;
		lesson1.tick[0].SetActive(true);
		// This clears the mark that Keongotles2 sets on tick[3] after a wrong pick.
		lesson1.tick[3].SetActive(false);
		yield return new WaitForSeconds(2);
		lesson1.tick[0].SetActive(false);
		lesson1.chondung[1].SetActive(false);
		lesson1.chondung[2].SetActive(true);




	}
}
