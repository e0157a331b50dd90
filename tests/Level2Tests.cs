/*
 * Checks Level2 with command scripts. Skip ends the intro. The full run taps through lesson 1,
 * then Sort drags nine items into three bins and Teeth drags four teeth. Other facts cover the
 * Next and Home buttons, the sound toggle and the settings panel. The sound check includes its
 * state surviving a reload. Shown reads an object's activeSelf by name.
 */
using UnityEngine;
using Xunit;

public class Level2Tests : PlayTest
{
	const string Skip = "wait 1\ntap SkipLevel2\nwait 5\n";
	/// <summary>
	/// Three items go to each of thung1, thung2 and thung3, 0.3 s apart, followed by a 7 s wait.
	/// </summary>
	const string Sort = "tap Lesson2\nwait 3.1\n"
		+ "drag Kemles2 thung1\nwait 0.3\ndrag BanchaiLes2 thung1\nwait 0.3\ndrag Khangiay thung1\nwait 0.3\n"
		+ "drag KeoVienLes2 thung2\nwait 0.3\ndrag KeoMutLes2 thung2\nwait 0.3\ndrag BanhKemLes2 thung2\nwait 0.3\n"
		+ "drag ChuoiLes2 thung3\nwait 0.3\ndrag TaoLes2 thung3\nwait 0.3\ndrag NhoLes2 thung3\nwait 7\n";
	/// <summary>
	/// Rang3 is dragged first and given 0.6 s, then Rang0 to Rang2 at 0.3 s each.
	/// </summary>
	const string Teeth = "tap Lesson3\nwait 3.1\ndrag Rang3 demrang\nwait 0.6\n"
		+ "drag Rang0 demrang\nwait 0.3\ndrag Rang1 demrang\nwait 0.3\ndrag Rang2 demrang\nwait 1.6";

	bool Shown(string name) { return player.Find(name).activeSelf; }

	/// <summary>
	/// A stored level2 of 2 must save level3 as 3; with 0, level3 stays at GetInt's default of 0.
	/// </summary>
	[Theory, InlineData(2), InlineData(0)]
	public void PlaysThroughToLevel3AndSavesItWhenLevel2IsDone(int level2)
	{
		PlayerPrefs.SetInt("level2", level2);
		Application.LoadLevel("Level2");
		// The first background clip must start within 0.1 s of loading.
		Assert.Contains("sound BgSoundManager.audioClip[0]", Play("wait 0.1"));
		Play(Skip + "tap Lesson1\nwait 4.3\ntap Nuocsodales2");
		Assert.True(Shown("Lesson1.tick[2]"));
		string said = Play("tap nuochoaqua\nwait 2.1\ntap banhmy\nwait 2.1\ntap tao\nwait 7\n" + Sort + Teeth);
		Assert.DoesNotContain("miss ", said);
		Assert.Equal(level2 == 2 ? 3 : 0, PlayerPrefs.GetInt("level3"));
		string end = Play("wait 10.1");
		Assert.Contains("scene LoadLevel", end);
		// "scene Level3" may show in the first log or in the next 2.1 s, so both are searched
		// together.
		Assert.Contains("scene Level3", end + Play("wait 2.1"));
	}

	[Fact]
	public void NextLeadsOnOnlyOnceLevel3IsUnlocked()
	{
		player.Load("Level2");
		// With level3 not yet saved, the Next tap is expected to be refused.
		Assert.Contains("miss NextLevel2", Play("tap NextLevel2"));
		PlayerPrefs.SetInt("level3", 3);
		player.Load("Level2");
		Assert.Contains("scene LoadLevel", Play("tap NextLevel2\nwait 1.2"));
		Assert.Contains("scene Level3", Play("wait 2.1"));
	}

	[Fact]
	public void HomeLeadsToSelectLevel()
	{
		player.Load("Level2");
		Assert.Contains("scene SelectLevel", Play("tap HomeLevel2\nwait 1.1"));
	}

	[Fact]
	public void SoundIconsSilenceAndRestoreAllSound()
	{
		player.Load("Level2");
		// Before Skip, the sound icon's tap is refused; after Skip it silences all sound.
		Assert.Contains("miss Level2Manager.soundOn", Play("tap Level2Manager.soundOn"));
		Play(Skip + "tap Level2Manager.soundOn");
		Assert.True(SoundManager.Sound.checkSoundOff);
		Assert.True(Shown("Level2Manager.soundOff") && !Shown("Level2Manager.soundOn"));
		// While silenced, no line beginning "sound " may appear for 10 s.
		Assert.DoesNotContain("sound ", Play("wait 10"));
		player.Load("Level2");
		// The off state is kept across a reload, through SoundManager.Sound.checkSoundOff.
		Assert.True(Shown("Level2Manager.soundOff") && !Shown("Level2Manager.soundOn"));
		Play(Skip + "tap Level2Manager.soundOff");
		Assert.False(SoundManager.Sound.checkSoundOff);
		Assert.True(Shown("Level2Manager.soundOn") && !Shown("Level2Manager.soundOff"));
		Assert.Contains("sound ", Play("wait 10"));
	}

	[Fact]
	public void SettingsButtonHidesAndShowsItsPanel()
	{
		player.Load("Level2");
		Play(Skip + "tap Level2Manager.setting");
		// The panel starts shown, so the first tap hides it and the second shows it again.
		Assert.False(Shown("Level2Manager.setting.display"));
		Play("tap Level2Manager.setting");
		Assert.True(Shown("Level2Manager.setting.display"));
	}
}
