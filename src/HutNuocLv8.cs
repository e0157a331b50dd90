/*
 * Runs a timed contact with a "vungnuoc" trigger. Entering starts a sound loop. Each frame of
 * contact shows the effect and fades nuocmieng. Once contact passes 2 s, the object locks itself
 * and starts Level8Manager.HutNuoc. check1 is the stop flag shared by the trigger callbacks and
 * the sound coroutine, and leaving or finishing sets it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HutNuocLv8 : MonoBehaviour
{
    public bool check,check1;
    // True while the sound loop runs, so re-entering before it has seen check1 starts no second loop.
    bool loop;
    public GameObject effect;
    /// <summary>
    /// Seconds of contact summed over stay frames. Nothing here resets it, so separate visits add
    /// up toward the 2 s limit.
    /// </summary>
    float time;
    Level8Manager level8Manager;
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag =="vungnuoc")
        {
            check1 = false;
            
            if (!loop)
            {
                StartCoroutine(HutNuoc());
            }
        }    
    }
    IEnumerator HutNuoc()
    {
        // The sound repeats every 0.5 s; re-entering within 0.5 s keeps the running loop.
        loop = true;
        while(check1==false)
        {
            SoundManager.Sound.actionSound.UongNuoc();
            yield return new WaitForSeconds(0.5f);
            if (check1 == true)
            {
                break;
            }    
        }    
        loop = false;
    }    
    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.tag =="vungnuoc")
        {
            time += Time.deltaTime;

            level8Manager.muitenhuongdan.SetActive(false);
            effect.SetActive(true);
            level8Manager.voihut.GetComponent<BoxCollider2D>().enabled=false;
            // Alpha falls by half per second, so 2 s of contact removes 1.0, taking a fully opaque
            // sprite to transparent.
            level8Manager.nuocmieng.GetComponent<SpriteRenderer>().color-= new Color(0, 0, 0,Time.deltaTime/2);
            if (time>2)
            {
                check1 = true;
                check = true;
                effect.SetActive(false);
                
                // With this collider off, no more stay frames arrive, so the manager coroutine is
                // not started again on later frames.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                StartCoroutine(level8Manager.HutNuoc());

            }
        }    
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "vungnuoc")
        {
            check1 = true;
           
            effect.SetActive(false);
            level8Manager.muitenhuongdan.SetActive(true);
        }
    }
}
