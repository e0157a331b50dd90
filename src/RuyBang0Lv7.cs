/*
 * Turns a tap on ruybang[0] into a choice: the item flies to ruybangthay[0] while doubling in
 * size, then ruybangthay[0] is left as the only active object among the first five. The item
 * returns to its panel slot. Level7Manager holds the shared arrays and flags. The ScrollLv7
 * singleton's dragging flag gates the start, and its checkThay flag is held true for the length of
 * the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RuyBang0Lv7 : MonoBehaviour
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
        // checkRuyBang is raised on every release, including one that ends a drag and therefore
        // starts no animation.
        level7Manager.checkRuyBang = true;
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
        for (int i = 0; i < level7Manager.iconHop.Length; i++)
        {
            level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        // Disabling every icon and ruybang collider, and the panel's ScrollRect just after, stops
        // further taps and scrolling from starting a second MoveBack or shifting the panel
        // mid-flight.
        for (int i = 0; i < level7Manager.ruybang.Length; i++)
        {
            level7Manager.ruybang[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        level7Manager.panel.GetComponent<ScrollRect>().enabled = false;
        iTween.MoveTo(level7Manager.ruybang[countHop].gameObject, iTween.Hash("position", level7Manager.ruybangthay[countHop].transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(level7Manager.ruybang[countHop].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(level7Manager.effect, level7Manager.hoptrangtri.transform.position, Quaternion.identity), 3f);
        // Index 0 example: ruybangthay[0] is set active and ruybangthay 1 to 4 are set inactive,
        // which requires at least five entries in ruybangthay.
        for (int i = 0; i < 5; i++)
        {
            level7Manager.ruybangthay[countHop].SetActive(true);
            if (i != countHop)
            {
                level7Manager.ruybangthay[i].SetActive(false);
            }
        }
        // The image stays off during the 0.1 s pause so the enlarged ribbon does not sit over the
        // newly shown ruybangthay object.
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
        // The image is re-enabled, then the item is moved to panelPos[0] and set to scale 0.8 in
        // one frame, so no frame shows it back at the target.
        level7Manager.ruybang[countHop].GetComponent<Image>().enabled = true;
        level7Manager.ruybang[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
        level7Manager.ruybang[countHop].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        level7Manager.panel.GetComponent<ScrollRect>().enabled = true;
    }
}
