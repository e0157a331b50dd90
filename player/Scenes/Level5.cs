using System;

public static partial class SceneTables
{
	// The meal: six foods dropped each on its own tray (tagged `thucan`), six fruits in the drink panel dropped into the
	// cup (`CocST`), the cup poured into the two glasses (`thung1`, `thung2`), six bites and the glasses fed to the mouths
	// (`vetban1` the king, `vetban2` the princess), the tooth dropped into its box (`thung3`). The ad manager comes first,
	// so its Start hides the banner before the level's Start shows it; the music is the BgSoundManager's own source.
	public static Scene Level5()
	{
		const string m = "Level5Manager.";
		Scene s = new Scene("Level5", typeof(MyAdsManager), typeof(Level5Manager), typeof(BgSoundManager), typeof(FinishLevel),
				typeof(CheckList), typeof(ThayDoCongChuaManager), typeof(SkipLv5), typeof(HomeLv4))
			.WithSound().WithSettings("Level5Manager")
			.Slot("BgSoundManager.audioSource", "BgSoundManager")
			.Add(typeof(NextLv5), m + "next")
			.Add(typeof(IconDoAnLv5), m + "objMove[1]")
			.Add(typeof(IconDoUongLv5), m + "objMove[2]")
			.Add(typeof(DoSinhToLv5), m + "cocsinhto")
			.Add(typeof(PowerOn), m + "powerOn")
			.Add(typeof(UongSTPhaiLv5), m + "lysinhto[0]")
			.Add(typeof(UongSTTraiLv5), m + "lysinhto[1]")
			.Add(typeof(RangLv5), m + "rang[0]")
			.Len(m + "objMove", 5).Len(m + "pos", 6).Len(m + "sinhtoPos", 9).Len(m + "randomPos", 3).Len(m + "lysinhto", 2)
			.Len(m + "mieng", 2).Len(m + "rang", 3).Len(m + "nuocxay", 4).Len(m + "vayThay", 5).Len(m + "vuongmienThay", 5)
			.Len(m + "trangsucThay", 5)
			.Tag("CocST", m + "cocsinhto").Tag("thung1", m + "lysinhto[0]").Tag("thung2", m + "lysinhto[1]")
			.Tag("vetban1", m + "mieng[0]").Tag("vetban2", m + "mieng[1]").Tag("thung3", m + "hoprang")
			// Mouths, glasses and cup stand apart, so no drag onto one passes over another; the tooth waits where it
			// goes back to.
			.At(m + "mieng[0]", -3, 2).At(m + "mieng[1]", 3, 2).At(m + "lysinhto[0]", 4, -3).At(m + "lysinhto[1]", -4, -3)
			.At(m + "cocsinhto", 0, -6).At(m + "rang[0]", 0.83f, -3.52f)
			.ColliderOff(m + "next", m + "objMove[1]", m + "objMove[2]", m + "cocsinhto", m + "powerOn", m + "lysinhto[0]",
				m + "lysinhto[1]", m + "mieng[0]", m + "mieng[1]", m + "rang[0]")
			.Off(m + "objMove[3]", m + "objMove[4]", m + "maysinhto", m + "lysinhto[0]", m + "lysinhto[1]", m + "diathucan",
				m + "rang[0]", m + "rang[1]", m + "rang[2]", m + "miengbuon", m + "nuocsinhto", m + "nuocEff");
		Type[] foods = { typeof(Khay0Lv5), typeof(Khay1Lv5), typeof(Khay2Lv5), typeof(Khay3Lv5), typeof(Khay4Lv5), typeof(Khay5Lv5) };
		Type[] fruits = { typeof(Qua0Lv5), typeof(Qua1Lv5), typeof(Qua2Lv5), typeof(Qua3Lv5), typeof(Qua4Lv5), typeof(Qua5Lv5) };
		Type[] bites = { typeof(Dut0Lv5), typeof(Dut1Lv5), typeof(Dut2Lv5), typeof(Dut3Lv5), typeof(Dut4Lv5), typeof(Dut5Lv5) };
		foreach (string a in new[] { "chonDoAn", "khayDoAn", "chondoPos", "hienthiDoAn", "dutDoAn", "dutdoanPos", "hoaqua", "hoaquaPos", "listRandom" })
			s.Len(m + a, 6);
		for (int i = 0; i < 6; i++)
		{
			string food = m + "chonDoAn[" + i + "]", tray = m + "khayDoAn[" + i + "]", fruit = m + "hoaqua[" + i + "]",
				bite = m + "dutDoAn[" + i + "]";
			// A food starts on the spot it goes back to.
			s.Add(foods[i], food).Add(typeof(MouseDragLv5), food).At(food, 2 * i - 5, -8).At(m + "chondoPos[" + i + "]", 2 * i - 5, -8)
				.Tag("thucan", tray).ColliderOff(tray).Off(food, tray, m + "hienthiDoAn[" + i + "]")
				// The fruits and their recipe icons are in the drink panel.
				.Add(fruits[i], fruit).Child(m + "objMove[4]", fruit, m + "listRandom[" + i + "]")
				// The bites are on the plate; like the foods they follow the finger by MouseDragLv5.
				.Add(bites[i], bite).Add(typeof(MouseDragLv5), bite).ColliderOff(bite).Child(m + "diathucan", bite);
		}
		return s;
	}
}
