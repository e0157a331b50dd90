using System.Linq;
using UnityEngine;
using Xunit;

public class Level6Tests : PlayTest
{
	// Skip (trays usable 10.3 s later), then each tray's tool: the cloth wipes each stain 8 times, the brush and the
	// spray are held on each stain over 4 s; the dress trays come 3.2 s after the last stain.
	static readonly string Clean = "tap SkipLv6\nwait 10.4\ntap Level6Manager.KhayMove[1]\nwait 0.7\n"
		+ string.Concat(Enumerable.Range(0, 24).Select(i => "drag Level6Manager.KhayMove[7] Level6Manager.vetban[" + i / 8 + "]\nwait 0.35\n"))
		+ "tap Level6Manager.KhayMove[2]\nwait 0.7\n"
		+ string.Concat(Enumerable.Range(3, 3).Select(i => "drag Level6Manager.KhayMove[8] Level6Manager.vetban[" + i + "] 4.2\nwait 0.35\n"))
		+ "tap Level6Manager.KhayMove[3]\nwait 0.7\n"
		+ string.Concat(Enumerable.Range(0, 3).Select(i => "drag Level6Manager.KhayMove[9] Level6Manager.vetnut[" + i + "] 4.2\nwait 0.35\n"))
		+ "wait 3.3";

	[Fact]
	public void CleaningThenThreePicksFinishTheLevelAndUnlockLevel7()
	{
		PlayerPrefs.SetInt("level6", 6);
		player.Load("Level6");
		// The rows share one panel: the outfit row opens on item 0, one step on brings item 4 to the centre and leaves
		// the panel where the shoe row opens on item 0; the bow row then is as the outfit row was.
		string said = Play(Clean + "\ntap Level6Manager.KhayMove[4]\nwait 0.5\ntap ScrollManager.nextScroll\nwait 1\n"
			+ "tap Level6Manager.quanao[4]\ntap Level6Manager.ok\nwait 1.3\n"
			+ "tap Level6Manager.KhayMove[5]\nwait 0.5\ntap Level6Manager.giay[0]\ntap Level6Manager.ok\nwait 1.3\n"
			+ "tap Level6Manager.KhayMove[6]\nwait 0.5\ntap ScrollManager.nextScroll\nwait 1\ntap Level6Manager.no[4]\n"
			+ "tap Level6Manager.next\nwait 7.3");
		Assert.DoesNotContain("miss", said);
		Assert.Equal(3, Lines(said).Count(l => l == "sound ActionSound.khenDep"));
		Assert.True(player.Find("Level6Manager.quanaoThay[4]").activeSelf);
		Assert.True(player.Find("Level6Manager.noThay[4]").activeSelf);
		Assert.Contains("prefs level7=7", said);
		Assert.DoesNotContain("scene", said);
		Assert.Contains("scene LoadLevel", Play("wait 0.2"));
		Assert.Contains("scene Level7", Play("wait 2.1"));
	}

	[Fact]
	public void ReleasingOnAnItemWhileTheRowIsDraggedPicksNothing()
	{
		player.Load("Level6");
		Play(Clean + "\ntap Level6Manager.KhayMove[4]\nwait 0.5");
		// The scroll view's drag events (EventTrigger in the scene) call StartDrag and EndDrag.
		ScrollManager.Scroll.StartDrag();
		string said = Play("tap Level6Manager.quanao[0]");
		Assert.DoesNotContain("miss", said);
		Assert.DoesNotContain("khenDep", said);
		Assert.False(player.Find("Level6Manager.quanaoThay[0]").activeSelf);
		ScrollManager.Scroll.EndDrag();
		Assert.Contains("sound ActionSound.khenDep", Play("tap Level6Manager.quanao[0]"));
		Assert.True(player.Find("Level6Manager.quanaoThay[0]").activeSelf);
	}

	[Fact]
	public void NextWithAPickerOpenPointsTheHandAtTheFirstUnpickedTrayInItsSlot()
	{
		player.Load("Level6");
		Play(Clean + "\ntap Level6Manager.KhayMove[4]\nwait 0.5\ntap Level6Manager.next\nwait 2");
		Level6Manager manager = Object.FindObjectOfType<Level6Manager>();
		Vector3 hand = manager.tayhuongdan.transform.position, tray = manager.KhayMove[4].transform.position;
		Assert.True(manager.tayhuongdan.activeSelf);
		Assert.Equal(tray.x, hand.x, 3);
		Assert.Equal(tray.y, hand.y, 3);
	}
}
