/*
 * Plays Level9's makeover. Skip ends the intro, and Pick opens icon k's tray and taps one item,
 * waiting longer for the lipstick tray. The tests check that level10 is saved only by the fifth
 * category and that the intro alone shrinks the princess as Skip does. They also check that the
 * photo frame's exit writes nothing while save writes one PNG.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Level9Tests : PlayTest
{
	const string M = "Level9Manager.";

	// Opens the tray of icon k and taps the item (lipstick takes 3.5 s, the others 1.5 s).
	static string Pick(int k, string item)
	{
		// Icon 3 waits 3.6 s and the others 1.6 s, each 0.1 s past its item's stated time.
		return "tap " + M + "iconBot[" + k + "]\nwait 2\ntap " + M + item + "\nwait " + (k == 3 ? "3.6" : "1.6");
	}

	const string Skip = "wait 1.1\ntap " + M + "skip\nwait 6";

	[Fact]
	public void OneOfEachCategoryUnlocksLevel10AndNextFinishesIntoIt()
	{
		PlayerPrefs.SetInt("level9", 9);
		player.Load("Level9");
		string said = Play(Skip + "\n" + Pick(0, "khuyentai[2]") + "\n" + Pick(1, "niengrang[1]") + "\n"
			+ Pick(2, "phan[0]") + "\n" + Pick(3, "son[3]"));
		// After four of the five categories, no level10 line may appear yet.
		Assert.DoesNotContain("level10", said);
		Assert.Contains("prefs level10=10", Play(Pick(4, "lens[4]")));
		said = Play("tap " + M + "next\nwait 7.5");
		Assert.Contains("scene LoadLevel", said);
		Assert.DoesNotContain("miss", said);
		Assert.Contains("scene Level10", Play("wait 2.1"));
	}

	[Fact]
	public void TheIntroWithoutSkipShrinksThePrincessAsSkipDoes()
	{
		player.Load("Level9");
		Play("wait 14");
		// The princess's x scale must reach 0.68, compared to three decimal places.
		Assert.Equal(0.68f, player.Find(M + "congchua").transform.localScale.x, 3);
	}

	[Fact]
	public void PhotoExitClosesWithoutSavingAndSaveWritesAPng()
	{
		player.Load("Level9");
		Play(Skip + "\n" + Pick(0, "khuyentai[0]") + "\ntap " + M + "takePic\nwait 1.3\ntap " + M + "exitPic\nwait 1");
		// Exit must not even create the pictures directory.
		Assert.False(Directory.Exists(Pictures));
		Assert.True(player.Find(M + "takePic").GetComponent<BoxCollider2D>().enabled);
		Assert.DoesNotContain("miss", Play("tap " + M + "takePic\nwait 1.3\ntap " + M + "savePic\nwait 1"));
		Assert.Single(Directory.GetFiles(Pictures, "*.png"));
		// After a save, the save button's collider must be off.
		Assert.False(player.Find(M + "savePic").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void SaveAfterTheLastCategoryWritesAPngAndFinishes()
	{
		player.Load("Level9");
		Play(Skip + "\n" + Pick(0, "khuyentai[0]") + "\n" + Pick(1, "niengrang[0]") + "\n" + Pick(2, "phan[0]") + "\n"
			+ Pick(3, "son[0]") + "\n" + Pick(4, "lens[0]") + "\ntap " + M + "takePic\nwait 1.3");
		// With all five categories picked, saving the photo also leads to LoadLevel within 7.5 s.
		Assert.Contains("scene LoadLevel", Play("tap " + M + "savePic\nwait 7.5"));
		Assert.Single(Directory.GetFiles(Pictures, "*.png"));
	}
}
