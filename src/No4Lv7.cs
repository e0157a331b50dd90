/*
 * Handles a tap on item 4 of Level7Manager's no array. The item glides and grows onto nothay[4], a
 * success effect plays, and nothay[4] becomes the only shown object of the first five. The item
 * then snaps back into the scroll panel. Interaction through colliders and the ScrollRect is
 * frozen for about 0.3 s while this runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class No4Lv7 : MonoBehaviour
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
        level7Manager.checkNo = true;
        countHop = 4;
        // Taps that end a ScrollLv7 drag do not start the move, but checkNo is still set to true.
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
        for (int i = 0; i < level7Manager.no.Length; i++)
        {
            level7Manager.no[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        level7Manager.panel.GetComponent<ScrollRect>().enabled = false;
        // The tween moves and scales to 2 linearly over 0.2 s, and the 0.2 s wait below matches
        // it, so the sound and effect fire as the item arrives.
        iTween.MoveTo(level7Manager.no[countHop].gameObject, iTween.Hash("position", level7Manager.nothay[countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(level7Manager.no[countHop].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
        // For countHop 4, nothay[4] stays active while indexes 0 through 3 are deactivated;
        // countHop must stay below 5 and within no, nothay and panelPos.
        for (int i = 0; i < 5; i++)
        {
            level7Manager.nothay[countHop].SetActive(true);
            if (i != countHop)
            {
                level7Manager.nothay[i].SetActive(false);
            }
        }
        // Hiding the image before the 0.1 s wait keeps the oversized item from covering the
        // freshly activated nothay object.
        level7Manager.no[countHop].GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < level7Manager.no.Length; i++)
        {
            level7Manager.no[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < level7Manager.iconHop.Length; i++)
        {
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        ScrollLv7.Scroll.checkThay = false;
        level7Manager.no[countHop].GetComponent<Image>().enabled = true;
        // The reset happens in the same frame as the image being re-enabled, so the item is drawn
        // again only at panelPos[4], at scale 0.8.
        level7Manager.no[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
        level7Manager.no[countHop].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        level7Manager.panel.GetComponent<ScrollRect>().enabled = true;
    }
}
