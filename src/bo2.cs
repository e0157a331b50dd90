/*
 * Reacts to a click by setting level1Manager.countChange to 1 and locking every khayquanao
 * collider. It then runs ThayDo, which tweens this object to pos while growing it to scale 2 over
 * 0.5 s. Afterwards it shows quanaothay[1] and hides indices 0, 2, 3 and 4, unlocks the trays, and
 * snaps back to currentPos at half scale while hidden. About 2 s after the click it resets the
 * shared praise state and saves "quanao" as 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bo2 : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject pos;
    public GameObject currentPos;
    public Level1Manager level1Manager;
    public GameObject effect;
   
    void OnMouseDown()
    {
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        level1Manager.countChange = 1;
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        StartCoroutine(ThayDo());
    }

    IEnumerator ThayDo()
    {
        // The object's own collider goes off first so a second click cannot start another ThayDo
        // while this one runs.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", pos.transform.position,
            "time", .5f,
            "easetype", iTween.EaseType.linear
        ));
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
            new Vector3(2, 2, 2), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        level1Manager.quanaothay[0].SetActive(false);
        level1Manager.quanaothay[1].SetActive(true);
        level1Manager.quanaothay[2].SetActive(false);
        level1Manager.quanaothay[3].SetActive(false);
        level1Manager.quanaothay[4].SetActive(false);
        level1Manager.khayquanao[0].GetComponent<Animator>().enabled = true;
        // Of khayquanao 0 to 4, only index 1 has its Animator stopped, and the rest are restarted.
        level1Manager.khayquanao[1].GetComponent<Animator>().enabled = false;
        level1Manager.khayquanao[2].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[3].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[4].GetComponent<Animator>().enabled = true;
        // Hidden before the 0.1 s snap, so the jump back to currentPos at scale 0.5 is not seen.
        // It reappears 0.5 s later.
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
        // checkThayDo is shared by bo2 to bo5. If another run set it within its last 2 s, the
        // praise sound and animator state 2 are skipped here.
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
        PlayerPrefs.SetInt("quanao", 1);
    }
}
