/*
 * Starts a change on click: it stores 3 in level1Manager.countChange and disables every khayquanao
 * collider. ThayDo then moves this object to pos while scaling it to 2 over 0.5 s. It leaves
 * quanaothay[3] as the one active entry among indices 0 to 4, re-enables the trays, and returns
 * the hidden object to currentPos at scale 0.5 in 0.1 s. Praise plays only if checkThayDo is
 * false, and "quanao" becomes 3 once the 2 s run ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bo4 : MonoBehaviour
{
    public Level1Manager level1Manager;
    public GameObject pos;
    public GameObject currentPos;
    public GameObject clickEffec;
    public GameObject effect;

    void OnMouseDown()
    {
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Set on click, before any tweening, so the value is in place for the whole run.
        level1Manager.countChange = 3;
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        StartCoroutine(ThayDo());
    }

    IEnumerator ThayDo()
    {
        // Disabling its own collider stops a repeat click from starting a second ThayDo until this
        // one re-enables it 1 s later.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", pos.transform.position,
            "time", .5f,
            "easetype", iTween.EaseType.linear
        ));
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
            new Vector3(2, 2, 2), "time", 0.5f, "easetype", iTween.EaseType.linear));
        // The trays stay locked for exactly the 0.5 s tween and reopen here.
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        level1Manager.quanaothay[0].SetActive(false);
        level1Manager.quanaothay[1].SetActive(false);
        level1Manager.quanaothay[2].SetActive(false);
        level1Manager.quanaothay[3].SetActive(true);
        level1Manager.quanaothay[4].SetActive(false);
        level1Manager.khayquanao[0].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[1].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[2].GetComponent<Animator>().enabled = true;
        // Index 3 has its Animator turned off, and the other four entries have theirs turned on.
        level1Manager.khayquanao[3].GetComponent<Animator>().enabled = false;
        level1Manager.khayquanao[4].GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
        "position", currentPos.transform.position,
        "time", .1f,
        "easetype", iTween.EaseType.linear
        ));
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
               new Vector3(0.5f, 0.5f, 0.5f), "time", 0.1f, "easetype", iTween.EaseType.linear));
        var destroy = Instantiate(effect, pos.transform.position, Quaternion.identity);
        SoundManager.Sound.actionSound.SuccessAction();
        // If another bo script's run has left checkThayDo true, this run skips KhenDep and
        // animator state 2.
        if (!level1Manager.checkThayDo)
        {
            SoundManager.Sound.actionSound.KhenDep();
            level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 2);
            level1Manager.checkThayDo = true;
        }
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
        level1Manager.checkThayDo = false;
        Destroy(destroy);
        // Saved after the full 0.5 + 0.5 + 1.5 s sequence, not at the moment of the click.
        PlayerPrefs.SetInt("quanao", 3);
    }
}
