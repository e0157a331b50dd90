/*
 * Picks thiep[0] when it is tapped and not being scrolled. The card tweens onto thiepthay[0] at
 * double scale, and a success effect spawns at hoptrangtri. thiepthay[0] is left as the only
 * active object among the first five, and the card then returns to panelPos[0] at scale 0.8.
 * Level7Manager and the ScrollLv7 singleton carry the shared arrays and flags. All card and icon
 * taps and panel scrolling are disabled while the coroutine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Thiep0Lv7 : MonoBehaviour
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
        // checkThiep turns true on any release, even one that ends a drag and so starts no
        // animation.
        level7Manager.checkThiep = true;
        countHop = 0;
        if (!ScrollLv7.Scroll.dragging)
        {
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        SoundManager.Sound.actionSound.Click();
        ScrollLv7.Scroll.checkThay = true;
        // Icon and card colliders are all disabled so a second tap cannot launch an overlapping
        // MoveBack before they are restored.
        for (int i = 0; i < level7Manager.iconHop.Length; i++)
        {
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        for (int i = 0; i < level7Manager.thiep.Length; i++)
        {
            level7Manager.thiep[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        ScrollLv7.Scroll.checkThay = true;
        level7Manager.panel.GetComponent<ScrollRect>().enabled = false;
        iTween.MoveTo(level7Manager.thiep[countHop].gameObject, iTween.Hash("position", level7Manager.thiepthay[countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(level7Manager.thiep[countHop].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.2f, "easetype", iTween.EaseType.linear));
        // The 0.2 s wait matches the tween duration, so the success sound and 3 s effect start as
        // the card arrives.
        yield return new WaitForSeconds(0.2f);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
        // With countHop 0, thiepthay[0] stays active and thiepthay 1 to 4 are deactivated, so
        // thiepthay needs at least five entries.
        for (int i = 0; i < 5; i++)
        {
            level7Manager.thiepthay[countHop].SetActive(true);
            if (i != countHop)
            {
                level7Manager.thiepthay[i].SetActive(false);
            }
        }
        // The card is hidden during the 0.1 s wait so it does not cover the newly shown thiepthay
        // object.
        level7Manager.thiep[countHop].GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < level7Manager.thiep.Length; i++)
        {
            level7Manager.thiep[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < level7Manager.iconHop.Length; i++)
        {
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        ScrollLv7.Scroll.checkThay = false;
        // The image is re-enabled and the card moved back to panelPos[0] at scale 0.8 in the same
        // frame, so it shows up only in its slot.
        level7Manager.thiep[countHop].GetComponent<Image>().enabled = true;
        level7Manager.thiep[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
        level7Manager.thiep[countHop].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        level7Manager.panel.GetComponent<ScrollRect>().enabled = true;
    }
}
