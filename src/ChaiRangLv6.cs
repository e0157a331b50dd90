/*
 * Scrubs three stains tagged vetban1 to vetban3. Entering one clears its check flag and starts a
 * sound that repeats each second until the flag is set. Staying adds to that stain's timer and
 * fades its sprite, and after 4 seconds the stain is hidden with a success sound and a 2-second
 * effect. The stain finished last starts Level6Manager.QuetVetBan, and leaving a stain sets its
 * flag and shows its arrow again.
 */
using UnityEngine;
using System.Collections;

public class ChaiRangLv6 : MonoBehaviour {

	public GameObject effect;
	/// <summary>
	/// These are seconds of contact per stain. They only ever grow, so time spent over separate
	/// touches adds up toward the 4-second goal.
	/// </summary>
	private float time;
	private float time2;
	private float time3;
	public bool check;
	public bool check1;
	public bool check2;
	// True while a sound loop runs, so touching a stain again before it ends starts no second one.
	private bool loop, loop1, loop2;
	private Level6Manager level6Manager;
	void Start()
	{
		// The handlers index vetban and vetbanArrow at 3, 4 and 5, so both manager arrays need at
		// least six entries.
		level6Manager = FindObjectOfType<Level6Manager>();
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "vetban1")
		{
			check = false;
			// The flag is cleared before this guard. If an earlier loop is still waiting out its
			// second, it simply keeps going and no second loop starts.
			if(!loop)
			{
				StartCoroutine(DanhRang());
			}
		}
		if(other.tag == "vetban2")
		{
			check1 = false;
			if(!loop1)
			{
				StartCoroutine(DanhRang1());
			}
		}
		if(other.tag == "vetban3")
		{
			check2 = false;
			if(!loop2)
			{
				StartCoroutine(DanhRang2());
			}
		}
	}
	IEnumerator DanhRang()
	{
		loop = true;
		while(!check)
		{
			SoundManager.Sound.actionSound.DanhRang();
			yield return new WaitForSeconds(1f);
			if(check)
			{
				break;
			}
		}
		loop = false;
	}
	IEnumerator DanhRang1()
	{
		loop1 = true;
		while(!check1)
		{
			SoundManager.Sound.actionSound.DanhRang();
			yield return new WaitForSeconds(1f);
			if(check1)
			{
				break;
			}
		}
		loop1 = false;
	}
	IEnumerator DanhRang2()
	{
		loop2 = true;
		while(!check2)
		{
			SoundManager.Sound.actionSound.DanhRang();
			yield return new WaitForSeconds(1f);
			if(check2)
			{
				break;
			}
		}
		loop2 = false;
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag == "vetban1")
		{
			effect.SetActive(true);
			level6Manager.vetbanArrow[3].SetActive(false);
			time += Time.deltaTime;
			// Each frame takes a fifth of its time off alpha. Over 4 seconds that totals 0.8, so a
			// sprite that started at alpha 1 is near 0.2 when it is hidden.
			level6Manager.vetban[3].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime/5);
			if(time > 4f)
			{
				check = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level6Manager.vetban[3].SetActive(false);
				Destroy(Instantiate(level6Manager.effect,level6Manager.vetban[3].transform.position,Quaternion.identity),2);
				// Only the stain that finishes last passes this test, since both other timers must
				// already exceed 4.
				if(time2 > 4f && time3 > 4f)
				{
					StartCoroutine(level6Manager.QuetVetBan());
				}
			}
		}
		if(other.tag == "vetban2")
		{
			effect.SetActive(true);
			level6Manager.vetbanArrow[4].SetActive(false);
			time2 += Time.deltaTime;
			level6Manager.vetban[4].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime/5);
			if(time2 > 4f)
			{
				check1 = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level6Manager.vetban[4].SetActive(false);
				Destroy(Instantiate(level6Manager.effect,level6Manager.vetban[4].transform.position,Quaternion.identity),2);
				if(time > 4f && time3 > 4f)
				{
					StartCoroutine(level6Manager.QuetVetBan());
				}
			}
		}
		if(other.tag == "vetban3")
		{
			effect.SetActive(true);
			level6Manager.vetbanArrow[5].SetActive(false);
			time3 += Time.deltaTime;
			level6Manager.vetban[5].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime/5);
			if(time3 > 4f)
			{
				check2 = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level6Manager.vetban[5].SetActive(false);
				Destroy(Instantiate(level6Manager.effect,level6Manager.vetban[5].transform.position,Quaternion.identity),2);
				if(time2 > 4f && time > 4f)
				{
					StartCoroutine(level6Manager.QuetVetBan());
				}
			}
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "vetban1")
		{
			check = true;
			effect.SetActive(false);
			level6Manager.vetbanArrow[3].SetActive(true);
		}
		if(other.tag == "vetban2")
		{
			check1 = true;
			effect.SetActive(false);
			level6Manager.vetbanArrow[4].SetActive(true);
		}
		if(other.tag == "vetban3")
		{
			check2 = true;
			effect.SetActive(false);
			level6Manager.vetbanArrow[5].SetActive(true);
		}
	}
}
