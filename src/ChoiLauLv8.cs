/*
 * Times how long this object stays inside two trigger areas tagged vetban1 and vetban2. While it
 * is inside, each area's sprite fades, nuocmieng's sprite grows more opaque, and a sound repeats
 * once a second. An area counts as done once its total contact time passes 4 seconds. When both
 * totals pass 4, check is set, which also stops dragging in ChoiDrag, and the manager's ChaiRang
 * coroutine starts. check1 and check2 end the sound loops: they are cleared on entry and set on
 * exit, on success, or by ChoiDrag when the mouse is released.
 */
using UnityEngine;
using System.Collections;

public class ChoiLauLv8 : MonoBehaviour
{
	public GameObject effect;
	/// <summary>
	/// Seconds of contact with vetban1, summed over every visit. It is never reset, so leaving and
	/// coming back continues the count.
	/// </summary>
	private float time1;
	private float time2;
	public bool check;
	public bool check1;
	public bool check2;
	// True while a sound loop runs, so touching a stain again before it ends starts no second one.
	private bool loop1, loop2;
	
	private Level8Manager level8Manager;
	
	void Start ()
	{
		level8Manager = FindObjectOfType<Level8Manager>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "vetban1")
		{
			check1 = false;
			if (!loop1)
			{
				StartCoroutine(MaiRang());
			}
		}
		if (other.tag == "vetban2")
		{
			check2 = false;
			if (!loop2)
			{
				StartCoroutine(MaiRang1());
			}
		}
	}
	IEnumerator MaiRang()
	{
		loop1 = true;
		// The flag is tested again after each one-second wait, so an exit or a success ends the
		// loop without playing the sound again.
		while (!check1)
		{
			SoundManager.Sound.actionSound.MaiRang();
			yield return new WaitForSeconds(1f);
			if (check1)
			{
				break;
			}
		}
		loop1 = false;
	}
	IEnumerator MaiRang1()
	{
		loop2 = true;
		while (!check2)
		{
			SoundManager.Sound.actionSound.MaiRang();
			yield return new WaitForSeconds(1f);
			if (check2)
			{
				break;
			}
		}
		loop2 = false;
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.tag == "vetban1")
		{
			// Each frame inside an area switches animation from congchua to choi and hides both
			// hint arrows.
			level8Manager.congchua.GetComponent<Animator>().enabled = false;
			level8Manager.choi.GetComponent<Animator>().enabled = true;
			time1 += Time.deltaTime;
			level8Manager.muitenvetban[0].SetActive(false);
			level8Manager.muitenvetban[1].SetActive(false);
			effect.SetActive(true);
			// Alpha drops by 1/6 for each second of contact, so by the 4-second success it has
			// fallen about 0.67 from where it began.
			level8Manager.vetban[0].GetComponent<SpriteRenderer>().color -= new Color (0f,0f,0f,Time.deltaTime / 6f);
			level8Manager.nuocmieng.GetComponent<SpriteRenderer>().color += new Color (0f,0f,0f,Time.deltaTime / 8f);

			if (time1 > 4f)
			{
				check1 = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level8Manager.choi.GetComponent<Animator>().enabled = false;
				level8Manager.vetban[0].SetActive(false);
				level8Manager.congchua.GetComponent<Animator>().enabled = true;
				// The spawned effect is destroyed after 2 seconds.
				Destroy(Instantiate(level8Manager.effect,level8Manager.vetban[0].transform.position,Quaternion.identity), 2f);
				// Both totals are tested, so whichever area finishes second is the one that starts
				// ChaiRang.
				if (time1 > 4f && time2 > 4f)
				{
					check = true;
					StartCoroutine(level8Manager.ChaiRang());
				}
			}
		}
		if (other.tag == "vetban2")
		{
			level8Manager.congchua.GetComponent<Animator>().enabled = false;
			level8Manager.choi.GetComponent<Animator>().enabled = true;
			time2 += Time.deltaTime;
			level8Manager.muitenvetban[0].SetActive(false);
			level8Manager.muitenvetban[1].SetActive(false);
			effect.SetActive(true);
			level8Manager.vetban[1].GetComponent<SpriteRenderer>().color -= new Color (0f,0f,0f,Time.deltaTime / 6f);
			level8Manager.nuocmieng.GetComponent<SpriteRenderer>().color += new Color (0f,0f,0f,Time.deltaTime / 8f);
			
			if (time2 > 4f)
			{
				check2 = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level8Manager.choi.GetComponent<Animator>().enabled = false;
				level8Manager.vetban[1].SetActive(false);
				level8Manager.congchua.GetComponent<Animator>().enabled = true;
				Destroy(Instantiate(level8Manager.effect,level8Manager.vetban[1].transform.position,Quaternion.identity), 2f);
				if (time1 > 4f && time2 > 4f)
				{
					check = true;
					StartCoroutine(level8Manager.ChaiRang());
				}
			}
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		// Leaving an area stops its sound loop, brings back the arrows and restores congchua's
		// animation, but keeps the time already summed.
		if (other.tag == "vetban1")
		{
			check1 = true;
			effect.SetActive(false);
			level8Manager.muitenvetban[0].SetActive(true);
			level8Manager.muitenvetban[1].SetActive(true);
			level8Manager.choi.GetComponent<Animator>().enabled = false;
			level8Manager.congchua.GetComponent<Animator>().enabled = true;
		}
		if (other.tag == "vetban2")
		{
			check2 = true;
			effect.SetActive(false);
			level8Manager.muitenvetban[0].SetActive(true);
			level8Manager.muitenvetban[1].SetActive(true);
			level8Manager.choi.GetComponent<Animator>().enabled = false;
			level8Manager.congchua.GetComponent<Animator>().enabled = true;
		}
	}
}
