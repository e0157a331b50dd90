/*
 * Plays Level4's dressing screen. Wear opens tray k and taps an item of the matching entry in
 * Kinds. One test checks that Next proceeds only once all five kinds are worn, then saves level5
 * and loads Level5. Another checks that, once level5 is unlocked, the potion shows only after the
 * popups end. A third checks that the photo frame writes a PNG only on save and resets its frame
 * either way.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Level4Tests : PlayTest
{
	const string M = "Level4Manager.";
	/// <summary>
	/// The order follows the trays: kind k opens khayMove[k + 2], so "trangsuc" is tray 6.
	/// </summary>
	static readonly string[] Kinds = { "vay", "giay", "tui", "vuongmien", "trangsuc" };

	GameObject Get(string field) { return player.Find(M + field); }

	// Opens tray k (0..4, khayMove[k+2]) and puts on its item i.
	void Wear(int k, int i = 1)
	{
		// For example, Wear(4) taps khayMove[6] and then trangsucMove[1], with 2 s and 1.7 s
		// waits.
		Play("tap " + M + "khayMove[" + (k + 2) + "]\nwait 2\ntap " + M + Kinds[k] + "Move[" + i + "]\nwait 1.7");
	}

	[Fact]
	public void PlayThroughUnlocksLevel5AndOpensIt()
	{
		PlayerPrefs.SetInt("level4", 4);
		player.Load("Level4");
		Play("tap SkipLvl4\nwait 1.5");
		for (int k = 0; k < 4; k++) Wear(k);
		// With a category missing, Next only points at its tray.
		Play("tap " + M + "next\nwait 1.2");
		Assert.False(Get("popupCongChua").activeSelf);
		// With the jewellery tray still unworn, the hand is expected to sit on khayMove[6].
		Assert.Equal(Get("khayMove[6]").transform.position, Get("tayhuongdantrai").transform.position);
		Wear(4);
		Play("tap " + M + "next\nwait 2.2\ntap " + M + "popupCongChua\nwait 2.1\ntap " + M + "popupTien\nwait 1.1\ntap " + M + "binhthuoc\nwait 1.1");
		Assert.Contains("prefs level5=5", Play("tap " + M + "binhthuoc2\nwait 6.6"));
		Assert.Contains("scene LoadLevel", Play("wait 7.1"));
		Assert.Contains("scene Level5", Play("wait 2.1"));
	}

	[Fact]
	public void OnceUnlockedNextLeadsToThePotionAfterThePopupsEnd()
	{
		PlayerPrefs.SetInt("level5", 5);
		player.Load("Level4");
		Play("tap SkipLvl4\nwait 1.5\ntap " + M + "next\nwait 14");
		// The potion is still hidden 14 s after Next and shown 0.3 s later, which pins when it
		// appears.
		Assert.False(Get("binhthuoc").activeSelf);
		Play("wait 0.3");
		Assert.True(Get("binhthuoc").activeSelf);
		Assert.Contains("scene SelectLevel", Play("tap HomeLv4\nwait 1.1"));
	}

	[Fact]
	public void APhotoIsSavedOnlyOnSave()
	{
		player.Load("Level4");
		Play("tap SkipLvl4\nwait 1.5");
		// Until something is worn, the photo button stays hidden.
		Assert.False(Get("takePic").activeSelf);
		Wear(0);
		Play("tap " + M + "takePic\nwait 1.3");
		Assert.False(Get("khayMove[2]").activeSelf);
		Play("tap " + M + "savePic\nwait 1.1");
		string photo = Assert.Single(Directory.GetFiles(Pictures, "*.png"));
		// These four bytes, 0x89 then "PNG", open every PNG file's signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(photo)[..4]);
		Assert.Equal(Vector3.zero, Get("khunghinh").transform.localScale);
		Assert.True(Get("khayMove[2]").activeSelf);
		Play("tap " + M + "takePic\nwait 1.3\ntap " + M + "exitPic\nwait 1.1");
		// Exit without saving leaves the directory at the one earlier file.
		Assert.Single(Directory.GetFiles(Pictures));
		Assert.Equal(Vector3.zero, Get("khunghinh").transform.localScale);
		Assert.True(Get("takePic").GetComponent<BoxCollider2D>().enabled);
	}
}
