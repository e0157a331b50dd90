using UnityEngine;
using Xunit;

public class Level7Tests : PlayTest
{
	// After the 6 s intro: one lid, bow, ribbon and card; then the wand slides in (1.5 s).
	const string Decorate = "wait 6.1\ntap Level7Manager.iconHop[0]\ntap Level7Manager.nap[2]\nwait 0.4\n"
		+ "tap Level7Manager.iconHop[1]\ntap Level7Manager.no[1]\nwait 0.4\n"
		+ "tap Level7Manager.iconHop[2]\ntap Level7Manager.ruybang[4]\nwait 0.4\n"
		+ "tap Level7Manager.iconHop[3]\ntap Level7Manager.thiep[0]\nwait 2";

	[Fact]
	public void DecoratingThenWandAndBagFinishTheLevelAndUnlockLevel8()
	{
		PlayerPrefs.SetInt("level7", 7);
		player.Load("Level7");
		string said = Play("tap Level7Manager.iconHop[0]\n" + Decorate
			+ "\ndrag Level7Manager.gayphep trangphuc\nwait 3.1\ndrag Level7Manager.tuirang trangphuc\nwait 4.1");
		// Only the tap during the intro is refused.
		Assert.Single(Lines(said), l => l.StartsWith("miss"));
		Assert.Contains("miss Level7Manager.iconHop[0]", said);
		Assert.Contains("prefs level8=8", said);
		Assert.DoesNotContain("scene", said);
		Assert.Contains("scene LoadLevel", Play("wait 7.1"));
		Assert.Contains("scene Level8", Play("wait 2.1"));
	}

	[Fact]
	public void WandReleasedAwayFromTheBoxGoesBackAndTheLevelWaits()
	{
		PlayerPrefs.SetInt("level7", 7);
		player.Load("Level7");
		string said = Play(Decorate + "\ndrag Level7Manager.gayphep Level7Manager.panel\nwait 15");
		Vector3 at = player.Find("Level7Manager.gayphep").transform.position;
		Assert.Equal(10, at.x, 3);
		Assert.Equal(0, at.y, 3);
		Assert.DoesNotContain("miss", said);
		Assert.DoesNotContain("level8", said);
		Assert.DoesNotContain("scene", said);
		Assert.False(Host.Takes(player.Find("Level7Manager.tuirang")));
		// It can be dropped again, and then the bag comes.
		Play("drag Level7Manager.gayphep trangphuc\nwait 3.1");
		Assert.True(Host.Takes(player.Find("Level7Manager.tuirang")));
	}
}
