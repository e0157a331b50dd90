/*
 * Clicking this object hides the guide hand and slides objMove[1] to the origin, then 0.3 s later
 * slides objMove[2] to (1.71, 0), the reverse of the swap in Ok.
 */
using UnityEngine;
using System.Collections;

public class QuanAo : MonoBehaviour
{
    public Level1Manager level1Manager;
    bool changeMenu;
    public GameObject clickEffec;

    void OnMouseDown()
    {
        Destroy(Instantiate(clickEffec, this.gameObject.transform.position, Quaternion.identity), 0.5f);
        level1Manager.tayhuongdan.SetActive(false);
        SoundManager.Sound.actionSound.Click();
        StartCoroutine(MoveMenu());
    }

    IEnumerator MoveMenu()
    {
        iTween.MoveTo(level1Manager.objMove[1].gameObject, iTween.Hash("position", new Vector3(0, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
        // The second move starts only after the first one's 0.3 s tween has had time to finish.
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(level1Manager.objMove[2].gameObject, iTween.Hash("position", new Vector3(1.71f, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
    }
}
