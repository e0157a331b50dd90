/*
 * Lets the player drag this item, which returns to posMove[6] when released unless it has touched
 * a trigger tagged "mieng". Touching that trigger sets check, which turns off both dragging and
 * the return, and runs a timed sequence. That sequence swaps congchua for congchuaSpine, enables
 * objMove[1], may write the level4 PlayerPrefs key, then calls CheckList and FinishLevel.
 * Positions and the guide hand come from the assigned Level3Manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NuocSucMieng : MonoBehaviour
{
    public GameObject effect;
    public GameObject clickEffec;
    public GameObject sucmieng;
    public Level3Manager level3Manager;
    public GameObject congchuaSpine;
    public GameObject rangsang;
    public GameObject rangsangPos;
    /// <summary>
    /// Set once the item touches the "mieng" trigger and never cleared here, so dragging and
    /// MoveBack stay off from then on.
    /// </summary>
    bool check;
	
    void OnMouseDrag()
    {
        if(!check)
        {
            // A z of 20 is the distance in front of the main camera at which ScreenToWorldPoint
            // places the item under the cursor.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x,Input.mousePosition.y,20);
            Vector3 target = Camera.main.ScreenToWorldPoint(mousePosition);
            this.transform.position = target;
        }
    }
    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        // The animation is stopped while the item is held; MoveBack and SucMieng both switch it on
        // again.
        this.gameObject.GetComponent<Animator>().enabled = false;
        Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);

        level3Manager.tayhuongdantrai.SetActive(true);
        // The left guide hand is shown at posMove[15] while the item is held; MoveBack and
        // SucMieng both hide it again.
        level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[15].position;
    }
    void OnMouseUp()
    {
        if(!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            StartCoroutine(MoveBack());
        }
    }
    IEnumerator MoveBack()
    {
        level3Manager.tayhuongdantrai.SetActive(false);
        // The collider stays off through the 1-second wait, so the item cannot be grabbed during
        // its 0.5-second move back.
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("position",level3Manager.posMove[6].position,"time",0.5f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        this.gameObject.GetComponent<Animator>().enabled = true;
        this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "mieng")
        {
            check = true;
            StartCoroutine(SucMieng());
        }
    }
    IEnumerator SucMieng()
    {
        // With the collider off, no further mouse or trigger events reach this object, so this
        // sequence cannot start twice; it never re-enables the collider.
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        level3Manager.tayhuongdantrai.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("position",level3Manager.posMove[20].position,"time",0.5f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        this.gameObject.GetComponent<Animator>().SetInteger("state",0);
        yield return new WaitForSeconds(0.1f);
        this.gameObject.GetComponent<Animator>().enabled = true;

        yield return new WaitForSeconds(1);
        sucmieng.SetActive(true);
        SoundManager.Sound.actionSound.DoNuoc();
        this.gameObject.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(3);
        sucmieng.SetActive(false);
        this.gameObject.GetComponent<Animator>().enabled = true;
        this.gameObject.GetComponent<Animator>().SetInteger("state",1);
        yield return new WaitForSeconds(1);
        iTween.MoveTo(this.gameObject, iTween.Hash("position",level3Manager.posMove[6].position,"time",0.5f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        level3Manager.congchua.SetActive(false);
        congchuaSpine.SetActive(true);
        SoundManager.Sound.actionSound.SucMieng();
        yield return new WaitForSeconds(4);
        SoundManager.Sound.actionSound.SuccessAction();
        SoundManager.Sound.actionSound.KhenLamDung();
        // level4 is written only when level3 holds 3; any other value leaves it untouched.
        if(PlayerPrefs.GetInt("level3")==3)
        {
            PlayerPrefs.SetInt("level4",4);           
        }
        level3Manager.objMove[1].GetComponent<BoxCollider2D>().enabled = true;
        level3Manager.objMove[1].GetComponent<Animator>().enabled = true;
        level3Manager.congchua.SetActive(true);
        congchuaSpine.SetActive(false);
        Instantiate(effect, level3Manager.posMove[15].position, Quaternion.identity);
        Instantiate(rangsang,rangsangPos.transform.position,Quaternion.identity);
        level3Manager.congchua.GetComponent<Animator>().SetInteger("state",4);

        
        yield return new WaitForSeconds(3);
       
        level3Manager.background.SetActive(true);
        level3Manager.setting.SetActive(false);
        level3Manager.next.SetActive(false);
        // Stick starts about 14.1 seconds after the trigger, and FinishDone starts 4 seconds
        // later, at about 18.1 seconds.
        StartCoroutine(CheckList.StickList.Stick());
        yield return new WaitForSeconds(4);
        StartCoroutine(FinishLevel.Finish.FinishDone());
        
    }
}
