/*
 * Clicking this object plays a click sound and a short-lived effect and hides the manager's
 * setting and next objects. It then runs a timed coroutine that moves the object, shows the
 * background and popup3, and plays popupSound[6]. It then enables the rang colliders and twice
 * slides level2Manager.tayhuongdan from rang[0] to posHuongDan before hiding it.
 */
using UnityEngine;
using System.Collections;

public class Lesson3 : MonoBehaviour
{
    public GameObject clickEffec;
    public Level2Manager level2Manager;
    public GameObject popup3;
    public GameObject[] rang;
    public GameObject[] star;
    public Transform[] posMove;
    public GameObject posHuongDan;
    public int countStar = 0;

    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        level2Manager.setting.SetActive(false);
        level2Manager.next.SetActive(false);
        // The spawned effect copy is destroyed after 0.5 seconds, so repeated clicks don't leave
        // effect objects behind.
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        StartCoroutine(ActivePopup());
    }
    IEnumerator ActivePopup()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(4f, 1.39f), "time", 0.3f, "easetype", iTween.EaseType.linear));
        level2Manager.tayhuongdanphai.SetActive(false);
        // Disabling this collider stops further OnMouseDown calls, so the coroutine can't be
        // started again while it runs.
        GetComponent<BoxCollider2D>().enabled = false;
        level2Manager.background.SetActive(true);
        popup3.SetActive(true);
        SoundManager.Sound.actionSound.ZoomOut();
        yield return new WaitForSeconds(1);
        popup3.GetComponent<Animator>().enabled = false;
        SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[6];
        SoundManager.Sound.actionSound.actionSource.Play();
        yield return new WaitForSeconds(2);
        // The rang colliders turn on about 3 seconds after the click (1 + 2 seconds of waits).
        for (int i = 0; i < rang.Length; i++)
        {
            rang[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        level2Manager.tayhuongdan.SetActive(true);
        level2Manager.tayhuongdan.transform.position = rang[0].transform.position;
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(level2Manager.tayhuongdan.gameObject, iTween.Hash("position", posHuongDan.transform.position, "time", 0.8f, "easetype", iTween.EaseType.linear));
        // The 1.5-second wait covers the 0.8-second tween plus a pause before the hand resets to
        // rang[0].
        yield return new WaitForSeconds(1.5f);
        level2Manager.tayhuongdan.transform.position = rang[0].transform.position;
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(level2Manager.tayhuongdan.gameObject, iTween.Hash("position", posHuongDan.transform.position, "time", 0.8f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.5f);
        level2Manager.tayhuongdan.transform.position = rang[0].transform.position;
        yield return new WaitForSeconds(1f);
        // The hint is hidden about 9 seconds after the click.
        level2Manager.tayhuongdan.SetActive(false);
    }
}
