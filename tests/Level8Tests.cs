using System.Linq;
using UnityEngine;
using Xunit;

public class Level8Tests : PlayTest
{
	// Skip (lamp usable 3.1 s later), lamp, brush on each stain over 4 s, suction in the saliva over 2 s, magnifier on
	// the mouth over 2 s; the nine pieces are usable 6.4 s later.
	const string ToPuzzle = "tap SkipLv8\nwait 3.2\ntap Level8Manager.bongden\nwait 2.1\n"
		+ "drag Level8Manager.choi vetban1 4.2\nwait 0.35\ndrag Level8Manager.choi vetban2 4.2\nwait 2.6\n"
		+ "drag Level8Manager.voihut vungnuoc 2.2\nwait 2.4\ndrag Level8Manager.kinhlup mieng 2.2\nwait 6.5\n";

	static string Place(params int[] pieces)
	{
		return string.Concat(pieces.Select(k => "drag Level8Manager.manhgheptrai[" + k + "] Level8Manager.manhghepphai[" + k + "]\n"));
	}

	[Fact]
	public void AllStepsThenGermsFinishTheLevelAndUnlockLevel9()
	{
		PlayerPrefs.SetInt("level8", 8);
		player.Load("Level8");
		// The germs' check runs 1 s after the first tap; 10 s later the finish loads LoadLevel.
		string said = Play(ToPuzzle + Place(0, 1, 2, 3, 4, 5, 6, 7, 8) + "wait 3.5\ndrag Level8Manager.kinhlup mieng 2.2\nwait 1.1\n"
			+ string.Concat(Enumerable.Range(0, 5).Select(k => "tap Level8Manager.virus[" + k + "]\n")) + "wait 10.4");
		Assert.DoesNotContain("miss", said);
		Assert.Contains("prefs level9=9", said);
		Assert.DoesNotContain("scene", said);
		Assert.Contains("scene LoadLevel", Play("wait 0.4"));
		Assert.Contains("scene Level9", Play("wait 2.1"));
	}

	[Fact]
	public void APieceDroppedOffItsSlotGoesBackAndDoesNotCount()
	{
		player.Load("Level8");
		Play(ToPuzzle + "drag Level8Manager.manhgheptrai[0] Level8Manager.manhghepphai[1]\nwait 0.4");
		Level8Manager manager = Object.FindObjectOfType<Level8Manager>();
		Vector3 home = manager.manhgheptraiPos[0].position, at = manager.manhgheptrai[0].transform.position;
		Assert.Equal(home.x, at.x, 3);
		Assert.Equal(home.y, at.y, 3);
		Assert.Equal(0, manager.countGhep);
		// The grab effect shows at the grabbed piece.
		Assert.Contains(Host.Objects, o => o.name == "Level8Manager.clickEffect(Clone)" && o.transform.position.x == home.x);
		Play(Place(1, 2, 3, 4, 5, 6, 7, 8) + "wait 3.5");
		Assert.Equal(8, manager.countGhep);
		Assert.True(manager.gheprang.activeSelf);
		Play(Place(0) + "wait 3.5");
		Assert.False(manager.gheprang.activeSelf);
	}

	[Fact]
	public void LeavingThePuzzleBeforeAGrabEndsItsHintsUntilItIsReopened()
	{
		player.Load("Level8");
		Play(ToPuzzle + "tap Level8Manager.exitGhepRang\nwait 3.5");
		Level8Manager manager = Object.FindObjectOfType<Level8Manager>();
		Vector3 arrow = manager.muitenhuongdan.transform.position, home = manager.kinhlup.transform.position;
		Assert.Equal(home.x, arrow.x, 3);
		Assert.Equal(home.y, arrow.y, 3);
		// The magnifier's time is kept, so touching the mouth again reopens the puzzle and its hints.
		Play("drag Level8Manager.kinhlup mieng\nwait 7.5");
		arrow = manager.muitenhuongdan.transform.position;
		Assert.True(manager.muitenhuongdan.activeSelf);
		Assert.Equal(-10, arrow.y, 3);
	}
}
