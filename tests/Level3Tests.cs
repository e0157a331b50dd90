/*
 * Plays Level3 through command scripts. ToBrush ends the intro and puts paste on the brush. The
 * full run then does 20 brush strokes, rinsing, 10 towel wipes, floss on three stains and
 * mouthwash. It checks that nothing was refused and that level4 is saved only when level3 was 3.
 * The remaining facts check that the brush still works after ten strokes, plus the Next and Home
 * buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level3Tests : PlayTest
{
	const string ToBrush = "wait 1\ntap SkipLevel3\nwait 4.1\ndrag BoikemLvl3 banchai\nwait 5.1\n";

	/// <summary>
	/// The arguments run count first, the reverse of Level1Tests' Times.
	/// </summary>
	static string Times(int n, string commands) { return string.Concat(Enumerable.Repeat(commands, n)); }

	[Theory, InlineData(3), InlineData(0)]
	public void PlaysThroughToLevel4AndSavesItWhenLevel3IsDone(int level3)
	{
		PlayerPrefs.SetInt("level3", level3);
		Application.LoadLevel("Level3");
		Assert.Contains("sound BgSoundManager.audioClip[1]", Play("wait 0.1"));
		string said = Play(ToBrush + Times(20, "drag DanhRangLvl3 mieng\nwait 1.1\n") + "wait 3.5\n"
			+ "drag CocNuoc voinuoc\nwait 4.1\ntap MoVan\nwait 3.1\ndrag CocNuoc mieng\nwait 13.1\n"
			+ Times(10, "drag KhanLvl3 vungnuoc\nwait 0.6\n") + "wait 5.1\n"
			+ "drag ChiNhaKhoa vetban1\nwait 4.6\ndrag ChiNhaKhoa vetban2\nwait 4.6\ndrag ChiNhaKhoa vetban3\nwait 6.6\n"
			+ "drag NuocSucMieng mieng\nwait 11.2");
		Assert.DoesNotContain("miss ", said);
		// Lines with "no " must not appear either, besides refused taps.
		Assert.DoesNotContain("no ", said);
		Assert.Equal(level3 == 3 ? 4 : 0, PlayerPrefs.GetInt("level4"));
		string end = Play("wait 10.1");
		Assert.Contains("scene LoadLevel", end);
		// The leading newline makes "scene Level4" match only at the start of a line after an
		// earlier one.
		Assert.Contains("\nscene Level4", end + Play("wait 2.1"));
	}

	[Fact]
	public void BrushReleasedAfterTenStrokesCanBeDraggedAgain()
	{
		player.Load("Level3");
		Play(ToBrush + Times(10, "drag DanhRangLvl3 mieng\nwait 1.1\n"));
		// After ten strokes, a further drag must still play the brushing sound.
		Assert.Contains("sound ActionSound.danhRang", Play("drag DanhRangLvl3 mieng"));
	}

	[Fact]
	public void NextLeadsOnOnlyOnceLevel4IsUnlocked()
	{
		player.Load("Level3");
		Assert.Contains("miss NextLvl3", Play("tap NextLvl3"));
		PlayerPrefs.SetInt("level4", 4);
		player.Load("Level3");
		Assert.Contains("scene LoadLevel", Play("tap NextLvl3\nwait 1.2"));
	}

	[Fact]
	public void HomeLeadsToSelectLevel()
	{
		player.Load("Level3");
		Assert.Contains("scene SelectLevel", Play("tap HomeLvl3\nwait 1.1"));
	}
}
