/*
 * Correct option that ends the quiz. A click plays NoiDung, locks every luachon and swaps tick[2]
 * for tick[1]. After 2 s the popup slides to (0,10), and effect1 bursts on the two characters for
 * 5 s. The background is hidden and setting and next come back. A second later GirlCuoi plays,
 * with Animator states 3 and 4 held for 2 s and then reset to 0. Finally objMove[3] bounces to
 * posMove[2].
 */
using UnityEngine;
using System.Collections;

public class tao : MonoBehaviour {
	public GameObject clickEffec;
	public GameObject effect1;
	public GameObject effect2;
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
		// This locks all options, not just a pair, because no further question follows.
		for(int i=0;i<lesson1.luachon.Length;i++)
		{
			lesson1.luachon[i].GetComponent<BoxCollider2D>().enabled=false;
		}
		lesson1.tick[1].SetActive(true);
		lesson1.tick[2].SetActive(false);
		yield return new WaitForSeconds(2);
		SoundManager.Sound.actionSound.ItemMove();
		iTween.MoveTo(lesson1.popup.gameObject,iTween.Hash("position",new Vector3(0,10),"time",0.3f,"easetype",iTween.EaseType.linear));
		GameObject effectTienrang=Instantiate(effect1,lesson1.level2Manager.tienrang.transform.position,Quaternion.identity);
		GameObject effectCongchua=Instantiate(effect1,lesson1.level2Manager.congchua.transform.position,Quaternion.identity);
		Destroy(effectTienrang,5f);
		Destroy(effectCongchua,5f);

		lesson1.level2Manager.background.SetActive(false);
		lesson1.level2Manager.setting.SetActive(true);
		lesson1.level2Manager.next.SetActive(true);
		yield return new WaitForSeconds(1f);
		SoundManager.Sound.actionSound.GirlCuoi();
		lesson1.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state",3);
		lesson1.level2Manager.congchua.GetComponent<Animator>().SetInteger("state",4);
		yield return new WaitForSeconds(2);
		lesson1.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state",0);
		lesson1.level2Manager.congchua.GetComponent<Animator>().SetInteger("state",0);

		SoundManager.Sound.actionSound.ItemMove();
		iTween.MoveTo(lesson1.level2Manager.objMove[3].gameObject,iTween.Hash("position",lesson1.level2Manager.posMove[2].position,"time",1,"easetype",iTween.EaseType.easeOutBounce));
		// objMove[3]'s collider is enabled only after its 1 s bounce ends, so it can't be clicked
		// while moving.
		yield return new WaitForSeconds(1);
		lesson1.level2Manager.tayhuongdanphai.transform.position=lesson1.level2Manager.posMove[2].position;
		lesson1.level2Manager.objMove[3].GetComponent<BoxCollider2D>().enabled=true;
	}
}
