/*
 * Drives the title, policy, select and loading scenes with player commands and checks the printed
 * sound, scene, prefs, url and quit lines, including locked level tiles and the Escape quit
 * dialog.
 */
using UnityEngine;
using Xunit;

public class MenuTests : PlayTest
{
	[Fact]
	public void PolicyLinkOpensThePrivacyPage()
	{
		player.Load("Policy");
		Assert.Contains("url http://www.sample-studio.example/privacy/", Play("tap PolicyStart.linkRidirect"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		player.Load("Policy");
		// Before any Escape the quit button cannot be reached, so the tap is reported as a miss.
		Assert.Contains("miss QuitYes", Play("tap QuitYes"));
		// Two Escapes then QuitNo must leave the quit panel hidden and the game running.
		Play("key Escape\nkey Escape\ntap QuitNo");
		Assert.False(player.Find("PolicyStart.quitgame").activeSelf);
		Assert.False(player.Quit);
		Play("key Escape");
		Assert.True(player.Find("PolicyStart.quitgame").activeSelf);
		Assert.Contains("quit", Play("tap QuitYes"));
		Assert.True(player.Quit);
	}

	[Fact]
	public void PlayOpensTheSelectScreen()
	{
		player.Load("Start");
		string said = Play("tap PlayStart\nwait 0.5");
		Assert.Contains("sound ActionSound.click", said);
		Assert.Contains("scene SelectLevel", said);
	}

	[Fact]
	public void OnlyUnlockedTilesOpenALevel()
	{
		// Saving 2 under level2 opens the second tile while the third stays locked.
		PlayerPrefs.SetInt("level2", 2);
		player.Load("SelectLevel");
		Assert.Contains("miss Level3", Play("tap Level3"));
		Assert.Equal("SelectLevel", player.SceneName);
		string said = Play("tap Level2\nwait 0.6");
		Assert.Contains("sound ActionSound.click", said);
		// Tapping tile Level2 stores nowplay as 1, one below its number.
		Assert.Contains("prefs nowplay=1", said);
		Assert.Contains("scene LoadLevel", said);
	}

	[Fact]
	public void HomeLeadsBackToTheTitle()
	{
		player.Load("SelectLevel");
		Assert.Contains("scene Start", Play("tap HomeSelect"));
		Assert.Contains("scene SelectLevel", Play("tap PlayStart\nwait 0.5"));
	}

	[Fact]
	public void AfterTheLastLevelLoadingLeadsToTheSelectScreen()
	{
		PlayerPrefs.SetInt("nowplay", 10);
		player.Load("LoadLevel");
		// With nowplay at 10, the switch must land between 1.9 and 2.1 seconds.
		Assert.DoesNotContain("scene SelectLevel", Play("wait 1.9"));
		Assert.Contains("scene SelectLevel", Play("wait 0.2"));
	}
}
