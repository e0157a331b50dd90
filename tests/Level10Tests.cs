/*
 * Drives Level10 through command scripts and then checks the play log and object state. Open
 * brings up the first popup. Drag turns a piece index and a target index into one drag followed by
 * a 1 s wait. The bouquet test drags eight flowers, then the crown's five pieces. The second test
 * checks a flower dropped on the wrong tray.
 */
using UnityEngine;
using Xunit;

public class Level10Tests : PlayTest
{
	const string M = "Level10Manager.";

	// Skips the intro and opens the bouquet popup.
	const string Open = "wait 0.5\ntap SkipLv10\nwait 2.1\ntap " + M + "iconRight[0]\nwait 4.6";

	static string Drag(string piece, int i, string target, int t)
	{
		// For example, Drag("hoa", 2, "hoaKhay", 2) gives "drag Level10Manager.hoa[2]
		// Level10Manager.hoaKhay[2] 0.1" followed by "wait 1".
		return "drag " + M + piece + "[" + i + "] " + M + target + "[" + t + "] 0.1\nwait 1";
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BouquetCrownAndPopupsFinishOnTheSelectScreen(bool tapPopups)
	{
		player.Load("Level10");
		string cmds = Open;
		for (int i = 0; i < 8; i++) cmds += "\n" + Drag("hoa", i, "hoaKhay", i);
		cmds += "\nwait 6\ntap " + M + "iconRight[1]\nwait 5.6";
		// The two pearls swap places.
		int[] slot = { 0, 1, 2, 4, 3 };
		for (int i = 0; i < 5; i++) cmds += "\n" + Drag("mu", i, "muKhay", slot[i]);
		Assert.DoesNotContain("miss", Play(cmds));
		Assert.Equal(player.Find(M + "manhmuPos[4]").transform.position, player.Find(M + "mu[3]").transform.position);
		Assert.False(player.Find(M + "muKhay[0]").activeSelf);
		// Both cases, tapping the two popups or just waiting 22.6 s, must reach LoadLevel, then
		// SelectLevel 2.1 s later.
		string said = Play(tapPopups ? "wait 4.6\ntap " + M + "popupPrincess\nwait 2.1\ntap " + M + "popupTien\nwait 5.1" : "wait 22.6");
		Assert.DoesNotContain("miss", said);
		Assert.Contains("scene LoadLevel", said);
		Assert.Contains("scene SelectLevel", Play("wait 2.1"));
	}

	[Fact]
	public void AFailedFlowerDropKeepsTheSortingOrder()
	{
		player.Load("Level10");
		// Flower 0 is dropped on tray 1, the wrong one, so it must keep sorting order 0 and an
		// enabled collider.
		Play(Open + "\n" + Drag("hoa", 0, "hoaKhay", 1));
		SpriteRenderer piece = player.Find(M + "hoa[0]").GetComponent<SpriteRenderer>();
		Assert.Equal(0, piece.sortingOrder);
		Assert.True(piece.GetComponent<BoxCollider2D>().enabled);
	}
}
