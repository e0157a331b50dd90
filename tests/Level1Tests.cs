/*
 * Plays Level1 through command scripts. ToPotion brings the level up to the potion panel. Pour
 * then drags the bottles named by the PhaThuoc component's three recipe slots onto the bowl. The
 * first test checks that the full run saves progress and loads Level2. The second checks that a
 * bottle outside the recipe returns to its pos entry and leaves the count at 0, and that Muoi is
 * taken only once all three recipe bottles are in.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level1Tests : PlayTest
{
	/// <summary>
	/// Repeats the script n times back to back, so Times("a\n", 3) gives "a\na\na\n" and n 0 gives
	/// an empty string.
	/// </summary>
	static string Times(string cmds, int n) { return string.Concat(Enumerable.Repeat(cmds, n)); }

	// Skip, 14 comb strokes, paste, 10 brush strokes, the third outfit and Ok, then the potion panel opens.
	static readonly string ToPotion = "wait 1.2\ntap SkipLevel1\nwait 1.2\n" + Times("drag Chaitoc tocroi\nwait 0.6\n", 14)
		+ "wait 2\ndrag Boikem banchai\nwait 4.5\n" + Times("drag Banchai mieng\nwait 0.6\n", 10)
		+ "wait 2\ntap QuanAo\nwait 1\ntap bo3\nwait 3\ntap Ok\nwait 4\ntap PhaThuoc\nwait 3";

	/// <summary>
	/// The component is looked up anew on every read.
	/// </summary>
	PhaThuoc Potion { get { return player.Find("PhaThuoc").GetComponent<PhaThuoc>(); } }

	/// <summary>
	/// Bottles are named from 1, so slot index k drags binh(k+1); slot 0 drags binh1. Each pour
	/// then waits 7 s.
	/// </summary>
	static string Pour(int k) { return "drag binh" + (k + 1) + " chauphep 0.2\nwait 7\n"; }

	[Fact]
	public void PlayThroughUnlocksLevel2AndLeadsOn()
	{
		PlayerPrefs.SetInt("level1", 1);
		player.Load("Level1");
		string said = Play(ToPotion);
		PhaThuoc p = Potion;
		string[] items = { "Kim", "TuiRang", "CuonGiay", "Kem", "Hop" };
		// Items go in array order, Kim to datdo[0] through Hop to datdo[4].
		said += Play(Pour(p.slot1) + Pour(p.slot2) + Pour(p.slot3) + "tap Muoi\nwait 3\ntap TreoThuoc\nwait 6\ntap Balo\nwait 2\n"
			+ string.Concat(items.Select((item, k) => "drag " + item + " Balo.datdo[" + k + "]\nwait 1.2\n")));
		Assert.DoesNotContain("miss", said);
		Assert.Contains("prefs quanao=2", said);
		Assert.Contains("prefs level2=2", said);
		Play("wait 4.5");
		Assert.True(player.Find("CheckList.sticker[0]").activeSelf);
		said = Play("wait 7");
		Assert.Contains("scene LoadLevel", said);
		Assert.Contains("scene Level2", Play("wait 2.1"));
	}

	[Fact]
	public void BottleNotInTheRecipeGoesBackAndDoesNotCount()
	{
		player.Load("Level1");
		Play(ToPotion);
		PhaThuoc p = Potion;
		// This is the first of indexes 0 to 6 that is in no slot; for slots 0, 1 and 3 it is 2, so
		// binh3 is dragged. Three slots can exclude at most three of the seven, so First always
		// finds one.
		int wrong = Enumerable.Range(0, 7).First(k => k != p.slot1 && k != p.slot2 && k != p.slot3);
		Play("drag binh" + (wrong + 1) + " chauphep 0.2\nwait 1");
		GameObject bottle = player.Find("binh" + (wrong + 1));
		// Bottle k's home is pos[6 + k]; for wrong 2 that is pos[8], compared to three decimal
		// places.
		Assert.Equal(p.pos[6 + wrong].position.x, bottle.transform.position.x, 3);
		Assert.Equal(p.pos[6 + wrong].position.y, bottle.transform.position.y, 3);
		Assert.Equal(0, p.countCongThuc);
		Assert.True(Host.Takes(bottle));
		Play(Pour(p.slot1) + Pour(p.slot2));
		// After two of the three recipe bottles, Muoi must not yet be taken; the third pour makes
		// the count 3 and lets it be taken.
		Assert.False(Host.Takes(player.Find("Muoi")));
		Play(Pour(p.slot3));
		Assert.Equal(3, p.countCongThuc);
		Assert.True(Host.Takes(player.Find("Muoi")));
	}
}
