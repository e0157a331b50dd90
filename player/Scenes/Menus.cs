using System;

// The scene tables, one static method a scene, named as the game loads it.
public static partial class SceneTables
{
	// The SoundManager with its action sounds as children, so they survive scene loads with it.
	public static Scene WithSound(this Scene s)
	{
		return s.Add(typeof(SoundManager)).Add(typeof(ActionSound))
			.Child("SoundManager", "ActionSound", "ActionSound.actionSource", "ActionSound.effectSource");
	}

	// A level's settings button (SettingLv1 on the manager's `setting`) with its panel, which holds the two sound icons,
	// each carrying the sound on/off tap script; all of it hides while the manager hides `setting`.
	public static Scene WithSettings(this Scene s, string manager)
	{
		string on = manager + ".soundOn", off = manager + ".soundOff", panel = manager + ".setting.display";
		foreach (string icon in new[] { on, off })
			s.Add(typeof(SoundOnOff), icon).Slot(icon + ".soundOn", on).Slot(icon + ".soundOff", off);
		return s.Add(typeof(SettingLv1), manager + ".setting").Child(panel, on, off).Child(manager + ".setting", panel);
	}

	public static Scene Policy()
	{
		return new Scene("Policy", typeof(PolicyStart), typeof(MyAdsManager))
			.Add(typeof(OkPolicy), "PolicyStart.ok")
			.Add(typeof(OpenPolicy), "PolicyStart.linkRidirect")
			.Add(typeof(QuitYesPoly), "QuitYes")
			.Add(typeof(QuitNoPoly), "QuitNo")
			.Child("PolicyStart.quitgame", "QuitYes", "QuitNo")
			.Off("PolicyStart.quitgame");
	}

	public static Scene Start()
	{
		return new Scene("Start", typeof(PlayStart)).WithSound();
	}

	public static Scene SelectLevel()
	{
		Scene s = new Scene("SelectLevel", typeof(SelectManager), typeof(HomeSelect)).WithSound();
		Type[] tiles = { typeof(Level1), typeof(Level2), typeof(Level3), typeof(Level4), typeof(Level5),
			typeof(Level6), typeof(Level7), typeof(Level8), typeof(Level9), typeof(Level10) };
		for (int i = 0; i < tiles.Length; i++) s.Add(tiles[i]).Slot("SelectManager.level[" + i + "]", tiles[i].Name);
		return s;
	}

	public static Scene LoadLevel()
	{
		return new Scene("LoadLevel", typeof(LoadLevelManager));
	}
}
