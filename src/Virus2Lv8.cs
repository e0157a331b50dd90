/*
 * Handles a click on one virus. It adds one to the manager's shared countVirus, hides its sprite,
 * animation and collider, and shows virusDie entry 2 for one second. When that second is up, it
 * starts DietKhuanDone if five clicks have been counted and the manager's checkVirus is false.
 */
using UnityEngine;
using System.Collections;

public class Virus2Lv8 : MonoBehaviour
{		
	private float time;
	private int count;
	private bool check;
	private Level8Manager level8Manager;
	
	void Start ()
	{
		level8Manager = FindObjectOfType<Level8Manager>();
	}

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click();
		level8Manager.countVirus ++;
		Destroy (Instantiate(level8Manager.clickEffect,gameObject.transform.position,Quaternion.identity),2f);
		count = 2;
		// With the collider off, this virus can't be clicked and counted a second time.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		gameObject.GetComponent<Animator>().enabled = false;
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		level8Manager.virusDie[count].SetActive(true);
		StartCoroutine(DietKhuan());
	}
	IEnumerator DietKhuan()
	{
		yield return new WaitForSeconds(1f);
		level8Manager.virusDie[count].SetActive(false);
		if (level8Manager.countVirus == 5 && !level8Manager.checkVirus)
		{
			StartCoroutine(level8Manager.DietKhuanDone());
		}
	}
}
