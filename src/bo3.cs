/*
 * Handles a click on this object by setting level1Manager.countChange to 2 and starting ThayDo.
 * ThayDo tweens the object to pos at double scale over 0.5 s, then activates quanaothay[2] and
 * deactivates indices 0, 1, 3 and 4. While hidden, it snaps the object back to currentPos at scale
 * 0.5. An effect spawned at pos is removed 2 s later, and "quanao" is saved as 2 at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class bo3 : MonoBehaviour
{
    public GameObject clickEffec;
    public Level1Manager level1Manager;
    public GameObject pos;
    public GameObject currentPos;
    public GameObject effect;
   
    void OnMouseDown()
    {
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        // Written before the coroutine starts, so countChange already holds 2 during the
        // half-second tween.
        level1Manager.countChange = 2;
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        StartCoroutine(ThayDo());
    }

    IEnumerator ThayDo()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", pos.transform.position,
            "time", .5f,
            "easetype", iTween.EaseType.linear
        ));
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
            new Vector3(2, 2, 2), "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Waits out the 0.5 s move and scale before the khayquanao colliders are unlocked and the
        // outfit objects change.
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < level1Manager.khayquanao.Length; i++)
        {
            level1Manager.khayquanao[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        level1Manager.quanaothay[0].SetActive(false);
        level1Manager.quanaothay[1].SetActive(false);
        level1Manager.quanaothay[2].SetActive(true);
        level1Manager.quanaothay[3].SetActive(false);
        level1Manager.quanaothay[4].SetActive(false);
        level1Manager.khayquanao[0].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[1].GetComponent<Animator>().enabled = true;
        // Index 2 is the one khayquanao entry whose Animator is stopped, and entries 0, 1, 3 and 4
        // are restarted.
        level1Manager.khayquanao[2].GetComponent<Animator>().enabled = false;
        level1Manager.khayquanao[3].GetComponent<Animator>().enabled = true;
        level1Manager.khayquanao[4].GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
        "position", currentPos.transform.position,
        "time", .1f,
        "easetype", iTween.EaseType.linear
        ));
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
               new Vector3(0.5f, 0.5f, 0.5f), "time", 0.1f, "easetype", iTween.EaseType.linear));
        // Kept in a local so the same effect instance can be destroyed at the end of the
        // coroutine, 2 s later.
        var destroy= Instantiate(effect, pos.transform.position, Quaternion.identity);
        SoundManager.Sound.actionSound.SuccessAction();
        // The shared checkThayDo flag lets only one of the bo scripts play the praise sound and
        // state 2 at a time.
        if (!level1Manager.checkThayDo)
        {
            SoundManager.Sound.actionSound.KhenDep();
            level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 2);
            level1Manager.checkThayDo = true;
        }
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        // After this 1.5 s wait, tienrang's state returns to 0 and the shared flag is cleared for
        // the next click.
        yield return new WaitForSeconds(1.5f);
        level1Manager.tienrang.GetComponent<Animator>().SetInteger("state", 0);
        level1Manager.checkThayDo = false;
        Destroy(destroy);
        PlayerPrefs.SetInt("quanao", 2);

    }
}
