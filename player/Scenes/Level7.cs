public static partial class SceneTables
{
	// The gift box: four category buttons, five panel items per category (each the object carrying its script),
	// the box tagged as the tools' drop target, and the wand and the tooth bag waiting with their colliders off.
	public static Scene Level7()
	{
		Scene s = new Scene("Level7", typeof(Level7Manager), typeof(ScrollLv7), typeof(BgSoundManager),
				typeof(FinishLevel), typeof(CheckList))
			.WithSound().WithSettings("Level7Manager")
			.Add(typeof(ThayNapLv7), "Level7Manager.iconHop[0]")
			.Add(typeof(ThayNoLv7), "Level7Manager.iconHop[1]")
			.Add(typeof(ThayRuyBangLv7), "Level7Manager.iconHop[2]")
			.Add(typeof(ThayThiepLv7), "Level7Manager.iconHop[3]")
			.Add(typeof(GayPhepLv7), "Level7Manager.gayphep")
			.Add(typeof(TuiRangLv7), "Level7Manager.tuirang")
			.Len("Level7Manager.iconHop", 4).Len("Level7Manager.panelPos", 5).Len("ScrollLv7.panelPos", 5)
			.Tag("trangphuc", "Level7Manager.hoptrangtri")
			.At("Level7Manager.hoptrangtri", 0, 0).At("Level7Manager.dungcuPos", 10, 0)
			.ColliderOff("Level7Manager.gayphep", "Level7Manager.tuirang")
			.Off("Level7Manager.tayhuongdan");
		string[] kinds = { "nap", "no", "ruybang", "thiep" }, scripts = { "Nap", "No", "RuyBang", "Thiep" };
		for (int i = 0; i < 4; i++)
		{
			string items = "Level7Manager." + kinds[i];
			s.Len(items, 5).Len(items + "thay", 5).ColliderOff("Level7Manager.iconHop[" + i + "]");
			for (int k = 0; k < 5; k++)
				s.Add(typeof(Level7Manager).Assembly.GetType(scripts[i] + k + "Lv7"), items + "[" + k + "]")
					.Off(items + "[" + k + "]", items + "thay[" + k + "]");
		}
		for (int k = 0; k < 5; k++) s.Slot("ScrollLv7.panelPos[" + k + "]", "Level7Manager.panelPos[" + k + "]");
		return s;
	}
}
