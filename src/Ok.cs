/*
 * Clicking this object plays a fixed scripted step on the shared Level1Manager. It stops khay[3]
 * and animates khayquanao[5] for half a second. It then swaps the two objMove panels, and after
 * tienrang's three-second reaction it moves the guide hand on to khay[5]. QuanAo swaps the same
 * panels the other way.
 */
using UnityEngine;
using System.Collections;

public class Ok : MonoBehaviour
{
    public GameObject clickEffec;
    public Level1Manager level1Manager;
    public GameObject effect;
    public GameObject pos;

    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
        StartCoroutine(ClickDelay());
    }

    IEnumerator ClickDelay()
    {
        // Both the Animator and the collider of khay[3] are turned off, so it neither animates nor
        // takes clicks while this runs.
        level1Manager.khay[3].GetComponent<Animator>().enabled = false;
        level1Manager.khay[3].GetComponent<BoxCollider2D>().enabled = false;
        level1Manager.khayquanao[5].GetComponent<Animator>().enabled = true;
        GameObject destroy = Instantiate(effect, pos.transform.position, Quaternion.identity); 
        yield return new WaitForSeconds(0.5f);
        level1Manager.khayquanao[5].GetComponent<Animator>().enabled = false;
        iTween.MoveTo(level1Manager.objMove[2].gameObject, iTween.Hash("position", new Vector3(0, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(level1Manager.objMove[1].gameObject, iTween.Hash("position", new Vector3(1.71f, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
        SoundManager.Sound.actionSound.ItemMove();
        SoundManager.Sound.actionSound.KhenLamDung();
        level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 2);
        yield return new WaitForSeconds(3);
        Destroy(destroy);
        level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
        // The whole step lasts 0.5 + 0.3 + 3 = 3.8 s, and only then do the guide and khay[5]
        // become active.
        level1Manager.tayhuongdan.transform.position = level1Manager.posHuongDan[4].position;
        level1Manager.tayhuongdan.SetActive(true);
        level1Manager.khay[5].GetComponent<Animator>().enabled = true;
        level1Manager.khay[5].GetComponent<BoxCollider2D>().enabled = true;
    }

}
