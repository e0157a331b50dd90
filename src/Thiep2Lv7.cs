/*
 * Handles the release of one card in a scrolling panel. Unless the panel is being dragged, it
 * blocks input, moves the card to its matching slot and doubles its size, shows only that slot,
 * and then puts the card back in the panel. countHop is fixed at 2 and selects the same index in
 * thiep, thiepthay and panelPos. ScrollLv7.Scroll.checkThay stays true for the 0.3 seconds the
 * swap takes.
 */
using UnityEngine;
using System.Collections;

public class Thiep2Lv7 : MonoBehaviour
{
	private int countHop;
	private Level7Manager level7Manager;
	
	void Start ()
	{
		level7Manager = FindObjectOfType<Level7Manager>();
	}
	
	void OnMouseUp()
	{
		// checkThiep is set on every release, even one that ends a scroll drag and starts no swap.
		level7Manager.checkThiep = true;
		countHop = 2;
		if (!ScrollLv7.Scroll.dragging)
		{
			StartCoroutine(MoveBack());
		}
	}
	
	IEnumerator MoveBack()
	{
		SoundManager.Sound.actionSound.Click();
		ScrollLv7.Scroll.checkThay = true;
		// Colliders on every icon and card are turned off, and so is the ScrollRect, so no other
		// tap or scroll can start during the tween.
		for (int i = 0; i < level7Manager.iconHop.Length; i ++)
		{
			level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		ScrollLv7.Scroll.checkThay = true;
		for (int i = 0; i < level7Manager.thiep.Length; i ++)
		{
			level7Manager.thiep[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		level7Manager.panel.GetComponent<UnityEngine.UI.ScrollRect>().enabled = false;

		// Both tweens last 0.2 seconds, the same as the wait below, so the card has arrived at
		// double size before the slots change.
		iTween.MoveTo(level7Manager.thiep[countHop].gameObject,iTween.Hash("position",level7Manager.thiepthay[countHop].transform.position,"time",0.2f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(level7Manager.thiep[countHop].gameObject,iTween.Hash("scale", new Vector3 (2f, 2f, 2f), "time", 0.2f,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds(0.2f);

		SoundManager.Sound.actionSound.SuccessAction();
		Destroy(Instantiate(level7Manager.effect,level7Manager.hoptrangtri.transform.position,Quaternion.identity),3f);
		// Indexes 0 to 4 of thiepthay: slot 2 is shown, and slots 0, 1, 3 and 4 are hidden.
		for (int i = 0; i < 5; i ++)
		{
			level7Manager.thiepthay[countHop].SetActive(true);
			if (i != countHop)
			{
				level7Manager.thiepthay[i].SetActive(false);
			}
		}
		// The card's image is hidden while it sits on its slot, so only the shown thiepthay entry
		// is visible.
		level7Manager.thiep[countHop].GetComponent<UnityEngine.UI.Image>().enabled = false;

		yield return new WaitForSeconds(0.1f);

		for (int i = 0; i < level7Manager.thiep.Length; i ++)
		{
			level7Manager.thiep[i].GetComponent<BoxCollider2D>().enabled = true;
		}
		for (int i = 0; i < level7Manager.iconHop.Length; i ++)
		{
			level7Manager.iconHop[i].GetComponent<BoxCollider2D>().enabled = true;
		}
		ScrollLv7.Scroll.checkThay = false;
		level7Manager.thiep[countHop].GetComponent<UnityEngine.UI.Image>().enabled = true;
		// After input is turned back on, the card snaps back to its panel position at 0.8 scale.
		level7Manager.thiep[countHop].transform.position = level7Manager.panelPos[countHop].transform.position;
		level7Manager.thiep[countHop].transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		level7Manager.panel.GetComponent<UnityEngine.UI.ScrollRect>().enabled = true;
	}
}
