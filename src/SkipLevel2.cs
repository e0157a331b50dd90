/*
 * A click on this collider plays a click and starts Level2Manager's skip.
 */
using UnityEngine;

public class SkipLevel2 : MonoBehaviour 
{
	public Level2Manager level2Manager;

	void OnMouseDown()
	{
		SoundManager.Sound.actionSound.Click ();
		level2Manager.Skip ();
	}
}
