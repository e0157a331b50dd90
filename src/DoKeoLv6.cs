/*
 * Cleans three spots tagged vetban1 to vetban3, using slots 0 to 2 of Level6Manager's vetnut and
 * vetnutArrow arrays. Entering a spot clears its check flag and starts a sound that repeats each
 * second until the flag is set. Staying adds to the spot's timer and fades its sprite, and after 4
 * seconds the spot is hidden with a success sound and a 2-second effect. The spot finished last
 * starts the manager's DoKeo, and leaving a spot sets its flag and restores its arrow.
 */
using UnityEngine;
using System.Collections;

public class DoKeoLv6 : MonoBehaviour {

	public GameObject effect;
	/// <summary>
	/// These are contact seconds per spot. They are only ever increased, so separate touches add up
	/// toward the 4-second goal.
	/// </summary>
	private float time;
	private float time2;
	private float time3;
	public bool check;
	public bool check2;
	public bool check3;
	// True while a sound loop runs, so touching a stain again before it ends starts no second one.
	private bool loop, loop2, loop3;
	private Level6Manager level6Manager;

	void Start () {
		// Indexes 0 to 2 of vetnut and vetnutArrow are used, so each array needs at least three
		// entries.
		level6Manager = FindObjectOfType<Level6Manager>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "vetban1")
		{
			check = false;
			// Because the flag is reset first, a loop still in its 1-second wait from an earlier
			// touch carries on, and no duplicate loop starts.
			if(!loop)
			{
				StartCoroutine (XitKeo());
			}
		}
		if(other.tag == "vetban2")
		{
			check2 = false;
			if(!loop2)
			{
				StartCoroutine (XitKeo2());
			}
		}
		if(other.tag == "vetban3")
		{
			check3 = false;
			if(!loop3)
			{
				StartCoroutine(XitKeo3());
			}
		}
	}
	/// <summary>
	/// Plays the sound at once, then once a second. Setting check ends the loop within one second.
	/// </summary>
	IEnumerator XitKeo()
	{
		loop = true;
		while(!check)
		{
			SoundManager.Sound.actionSound.XitKeo();
			yield return new WaitForSeconds(1f);
			if(check)
			{
				break;
			}
		}
		loop = false;
	}
	IEnumerator XitKeo2()
	{
		loop2 = true;
		while(!check2)
		{
			SoundManager.Sound.actionSound.XitKeo();
			yield return new WaitForSeconds(1f);
			if(check2)
			{
				break;
			}
		}
		loop2 = false;
	}
	IEnumerator XitKeo3()
	{
		loop3 = true;
		while(!check3)
		{
			SoundManager.Sound.actionSound.XitKeo();
			yield return new WaitForSeconds(1f);
			if(check3)
			{
				break;
			}
		}
		loop3 = false;
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag == "vetban1")
		{
			level6Manager.vetnutArrow[0].SetActive(false);
			effect.SetActive(true);
			time += Time.deltaTime;
			// A sixth of each frame's time comes off alpha. After 4 seconds that is about 0.67,
			// which leaves a sprite that began at 1 near 0.33.
			level6Manager.vetnut[0].GetComponent<SpriteRenderer>().color -= new Color(0,0,0,Time.deltaTime/6);
			if(time > 4f)
			{
				check = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level6Manager.vetnut[0].SetActive(false);
				Destroy(Instantiate(level6Manager.effect,level6Manager.vetnut[0].transform.position,Quaternion.identity),2);
				if(time2 > 4f && time3 > 4f)
				{
					StartCoroutine(level6Manager.DoKeo());
				}
			}
		}
		if(other.tag == "vetban2")
		{
			level6Manager.vetnutArrow[1].SetActive(false);
			effect.SetActive(true);
			time2 += Time.deltaTime;
			level6Manager.vetnut[1].GetComponent<SpriteRenderer>().color -= new Color(0,0,0,Time.deltaTime/6);
			if(time2 > 4f)
			{
				check2 = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level6Manager.vetnut[1].SetActive(false);
				Destroy(Instantiate(level6Manager.effect,level6Manager.vetnut[1].transform.position,Quaternion.identity),2);
				if(time > 4f &&time3 > 4f)
				{
					StartCoroutine(level6Manager.DoKeo());
				}
			}
		}
		if(other.tag == "vetban3")
		{
			level6Manager.vetnutArrow[2].SetActive(false);
			effect.SetActive(true);
			time3 += Time.deltaTime;
			level6Manager.vetnut[2].GetComponent<SpriteRenderer>().color -= new Color(0,0,0,Time.deltaTime/6);
			if(time3 > 4f)
			{
				check3 = true;
				SoundManager.Sound.actionSound.SuccessAction();
				effect.SetActive(false);
				level6Manager.vetnut[2].SetActive(false);
				Destroy(Instantiate(level6Manager.effect,level6Manager.vetnut[2].transform.position,Quaternion.identity),2);
				if(time > 4f && time2 > 4f)
				{
					StartCoroutine(level6Manager.DoKeo());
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
			level6Manager.vetnutArrow[0].SetActive(true);
		}
		if(other.tag == "vetban2")
		{
			check2 = true;
			effect.SetActive(false);
			level6Manager.vetnutArrow[1].SetActive(true);
		}
		if(other.tag == "vetban3")
		{
			check3 = true;
			effect.SetActive(false);
			level6Manager.vetnutArrow[2].SetActive(true);
		}
	}
}
