/*
 * Animates a tapped panel item, index 3 of Level7Manager's no array, onto its matching nothay slot
 * and leaves only that slot's object shown. It then returns the item to its panel position. State
 * is shared through Level7Manager and the ScrollLv7 singleton. All item and icon taps and panel
 * scrolling stay blocked until the coroutine ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class No3Lv7 : MonoBehaviour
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
        countHop = 3;
        // A release while ScrollLv7 reports dragging starts nothing, even though checkNo has
        // already been set above.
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
            // Colliders on every icon and item are turned off so no second tap can start an
            // overlapping sequence before they are restored.
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        for (int i = 0; i < level7Manager.no.Length; i++)
        {
            level7Manager.no[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        level7Manager.panel.GetComponent<ScrollRect>().enabled = false;
        iTween.MoveTo(level7Manager.no[countHop].gameObject, iTween.Hash("position", level7Manager.nothay[countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(level7Manager.no[countHop].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
        // With countHop 3 this keeps nothay[3] active and turns off nothay 0, 1, 2 and 4, so
        // nothay needs at least five entries.
        for (int i = 0; i < 5; i++)
        {
            level7Manager.nothay[countHop].SetActive(true);
            if (i != countHop)
            {
                level7Manager.nothay[i].SetActive(false);
            }
        }
        // The item stays hidden through the 0.1 s pause so the enlarged copy is not drawn over the
        // newly shown nothay object.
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
        // The item is shown again, moved back to panelPos[3] and shrunk to 0.8 in the same frame,
        // so it reappears in its slot without being seen at the target.
        level7Manager.no[countHop].GetComponent<Image>().enabled = true;
        level7Manager.no[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
        level7Manager.no[countHop].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        level7Manager.panel.GetComponent<ScrollRect>().enabled = true;
    }
}
