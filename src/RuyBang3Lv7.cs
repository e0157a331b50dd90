/*
 * Reacts to a release on ruybang[3] by animating that ribbon onto ruybangthay[3] and leaving that
 * slot object as the only active one of the first five. The ribbon is then put back at panelPos[3]
 * at its small panel scale. ScrollLv7's checkThay is true throughout. Every icon and ribbon
 * collider and the panel ScrollRect are off until the coroutine finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RuyBang3Lv7 : MonoBehaviour
{
    private int countHop;
    private Level7Manager level7Manager;

    // Start is called before the first frame update
    void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    void OnMouseUp()
    {
        level7Manager.checkRuyBang = true;
        countHop = 3;
        // A drag in progress on ScrollLv7 suppresses the animation, leaving only the checkRuyBang
        // flag changed.
        if (!ScrollLv7.Scroll.dragging)
        {
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        SoundManager.Sound.actionSound.Click();
        ScrollLv7.Scroll.checkThay = true;
        for (int i = 0; i < level7Manager.iconHop.Length; i++)
        {
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        for (int i = 0; i < level7Manager.ruybang.Length; i++)
        {
            level7Manager.ruybang[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        // Scrolling is stopped before the tween so the panel cannot move while the ribbon is
        // travelling and waiting to return.
        level7Manager.panel.GetComponent<ScrollRect>().enabled = false;
        iTween.MoveTo(level7Manager.ruybang[countHop].gameObject, iTween.Hash("position", level7Manager.ruybangthay[countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(level7Manager.ruybang[countHop].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
        // For countHop 3, ruybangthay[3] stays active and ruybangthay 0, 1, 2 and 4 go inactive;
        // the loop assumes five or more entries.
        for (int i = 0; i < 5; i++)
        {
            level7Manager.ruybangthay[countHop].SetActive(true);
            if (i != countHop)
            {
                level7Manager.ruybangthay[i].SetActive(false);
            }
        }
        // The image is turned off during the 0.1 s pause so the enlarged ribbon is not drawn over
        // ruybangthay[3].
        level7Manager.ruybang[countHop].GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < level7Manager.ruybang.Length; i++)
        {
            level7Manager.ruybang[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < level7Manager.iconHop.Length; i++)
        {
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        ScrollLv7.Scroll.checkThay = false;
        // The image comes back in the same frame that the ribbon returns to panelPos[3] at scale
        // 0.8, so it is never seen lingering at the target.
        level7Manager.ruybang[countHop].GetComponent<Image>().enabled = true;
        level7Manager.ruybang[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
        level7Manager.ruybang[countHop].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        level7Manager.panel.GetComponent<ScrollRect>().enabled = true;
    }
}
