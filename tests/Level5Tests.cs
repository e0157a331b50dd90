/*
 * Plays Level5's meal. The first test starts from LoadLevel with level5 and nowplay set and checks
 * that Level5 loads with a banner ad. It then sets six foods on their trays and blends the three
 * fruits the manager's slots name. After that it pours, clears crumbs and the drinks, and finishes
 * into Level6. The other tests check a food dropped on the wrong tray and the Next button's unlock
 * rule.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level5Tests : PlayTest
{
	const string M = "Level5Manager.";

	/// <summary>
	/// The manager is looked up anew on every read.
	/// </summary>
	Level5Manager Manager { get { return player.Find("Level5Manager").GetComponent<Level5Manager>(); } }

	// Skips the intro and opens the meal panel.
	void OpenMeal() { Play("tap SkipLv5\nwait 2.1\ntap " + M + "objMove[1]\nwait 8.5"); }

	[Fact]
	public void PlayThroughUnlocksLevel6AndLeadsOn()
	{
		PlayerPrefs.SetInt("level5", 5);
		PlayerPrefs.SetInt("nowplay", 4);
		player.Load("LoadLevel");
		string start = Play("wait 2.1");
		Assert.Contains("scene Level5", start);
		// Lines splits the log; the last line starting "ad " must be exactly "ad banner shown".
		Assert.Equal("ad banner shown", Lines(start).Last(l => l.StartsWith("ad ")));
		OpenMeal();
		// Food i goes onto tray i, from 0 to 5.
		for (int i = 0; i < 6; i++) Play("drag " + M + "chonDoAn[" + i + "] " + M + "khayDoAn[" + i + "]\nwait 1.1");
		Play("wait 4.1\ntap " + M + "objMove[2]\nwait 1");
		Level5Manager mgr = Manager;
		// The fruits are picked by the manager's slot values, in slot1, slot2, slot3 order, so any
		// recipe the level draws is followed.
		foreach (int f in new[] { mgr.slot1, mgr.slot2, mgr.slot3 }) Play("drag " + M + "hoaqua[" + f + "] CocST\nwait 0.6");
		Play("wait 0.5\ntap " + M + "powerOn\nwait 7.1\ndrag CocST thung1\nwait 10.5\ndrag CocST thung2\nwait 13");
		// Crumbs 0 to 2 go to vetban1 and 3 to 5 to vetban2, each with a 2.6 s wait.
		for (int i = 0; i < 6; i++) Play("drag " + M + "dutDoAn[" + i + "] " + (i < 3 ? "vetban1" : "vetban2") + "\nwait 2.6");
		// The king drinks first; his drink ends while the princess still drinks, and its effect shows at his mouth.
		Play("wait 3.2\ndrag thung1 vetban1\nwait 0.6\ndrag thung2 vetban2\nwait 6");
		Vector3 king = mgr.mieng[0].transform.position;
		// Equals on the struct compares the effect's position to the king's mouth exactly, field
		// by field.
		Assert.Contains(Host.Objects, o => o.name == M + "effect(Clone)" && o.transform.position.Equals(king));
		Assert.Contains("prefs level6=6", Play("wait 9\ndrag " + M + "rang[0] thung3\nwait 9.6"));
		Assert.Contains("scene LoadLevel", Play("wait 3.1"));
		// The Level6 scene is another table; here only that it is the one asked for.
		Assert.Contains("scene Level6", Play("wait 2.1"));
	}

	[Fact]
	public void AFoodDroppedOffItsTrayGoesBackAndDoesNotCount()
	{
		player.Load("Level5");
		OpenMeal();
		// Food 0 goes onto tray 1, the wrong one; it must return to chondoPos[0], leave countXepDo
		// at 0 and stay hidden on the table.
		Play("drag " + M + "chonDoAn[0] " + M + "khayDoAn[1]\nwait 0.6");
		Assert.Equal(Manager.chondoPos[0].transform.position, Manager.chonDoAn[0].transform.position);
		Assert.Equal(0, Manager.countXepDo);
		Assert.False(Manager.hienthiDoAn[0].activeSelf);
		Play("drag " + M + "chonDoAn[0] " + M + "khayDoAn[0]\nwait 1.1");
		Assert.Equal(1, Manager.countXepDo);
		Assert.True(Manager.hienthiDoAn[0].activeSelf);
	}

	[Fact]
	public void NextSkipsTheLevelOnlyOnceLevel6IsUnlocked()
	{
		player.Load("Level5");
		// Before level6 is saved, tapping Next after Skip is expected to be refused.
		Assert.Contains("miss " + M + "next", Play("tap SkipLv5\nwait 2.1\ntap " + M + "next"));
		PlayerPrefs.SetInt("level6", 6);
		player.Load("Level5");
		Assert.Contains("scene LoadLevel", Play("tap SkipLv5\nwait 2.1\ntap " + M + "next\nwait 0.5"));
	}
}
