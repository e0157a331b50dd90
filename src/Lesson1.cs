/*
 * Clicking this object opens the quiz popup. It hides the setting and next buttons and shows the
 * background. It disables its own collider and the guide hand. It plays ZoomOut, then after 1.2 s
 * stops the popup's Animator and plays popupSound[4]. The luachon answer colliders are enabled
 * only 3 s later.
 */
using UnityEngine;
using System.Collections;

public class Lesson1 : MonoBehaviour {

	public GameObject clickEffec;

	public Level2Manager level2Manager;

	public GameObject[] chondung;

	public GameObject[] tick;

	public GameObject[] luachon;

	public GameObject popup;

	// Vo hieu hoa
	void OnMouseDown()
	{
		// Am thanh
		SoundManager.Sound.actionSound.Click();

		level2Manager.setting.SetActive(false);
		level2Manager.next.SetActive(false);
		// Hieu ung click
		Destroy(Instantiate(clickEffec,gameObject.transform.position,Quaternion.identity),0.5f);

		StartCoroutine(ActivePopup());

	}

	// Hien popup
	IEnumerator ActivePopup()
	{
		level2Manager.background.SetActive(true);
		// Turning its own collider off means further clicks can't restart the popup.
		gameObject.GetComponent<BoxCollider2D>().enabled=false;
		level2Manager.tayhuongdan.SetActive(false);
		popup.SetActive(true);
		SoundManager.Sound.actionSound.ZoomOut();
		yield return new WaitForSeconds(1.2f);
		// The 1.2 s wait lets the opening animation play before the Animator is stopped.
		popup.GetComponent<Animator>().enabled=false;

		SoundManager.Sound.actionSound.actionSource.clip=SoundManager.Sound.actionSound.popupSound[4];
		SoundManager.Sound.actionSound.actionSource.Play();
		yield return new WaitForSeconds(3f);
		// The 3 s wait is fixed, not tied to the clip's length.
		for(int i=0;i<luachon.Length;i++)
		{
			luachon[i].GetComponent<BoxCollider2D>().enabled=true;
		}
	} 
}
