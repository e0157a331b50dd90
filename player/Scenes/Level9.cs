using System;

public static partial class SceneTables
{
	// Makeup: five icons open five trays of five items each; a photo of the princess can be taken after any pick.
	public static Scene Level9()
	{
		const string m = "Level9Manager.";
		Scene s = new Scene("Level9", typeof(Level9Manager), typeof(BgSoundManager), typeof(FinishLevel), typeof(CheckList),
				typeof(ThayDoCongChuaManager), typeof(TakePicture))
			.WithSound().WithSettings("Level9Manager")
			.Add(typeof(SkipLv9), m + "skip")
			.Add(typeof(NextLv10), m + "next")
			.Add(typeof(HomeLv4), m + "home")
			.Add(typeof(TakePicLv9), m + "takePic")
			.Add(typeof(SavePicLv9), m + "savePic")
			.Add(typeof(ExitPicLv9), m + "exitPic")
			.Len(m + "iconBot", 5)
			.Off(m + "takePic", m + "khunghinh", m + "tayhuongdan")
			.ColliderOff(m + "skip", m + "savePic", m + "exitPic");
		// The icons in slot order (0 earrings, 1 braces, 2 blush, 3 lipstick, 4 lenses), each with its tray of items.
		Type[] icons = { typeof(ThayKhuyenTaiLv9), typeof(ThayNiengRangLv9), typeof(ThayPhanLv9), typeof(ThaySonL9), typeof(ThayLenLv9) };
		string[] trays = { "khuyentai", "niengrang", "phan", "son", "lens" };
		string[] items = { "KhuyenTai{0}Lv9", "NiengRang{0}Lv9", "Phan{0}Lv9", "Son{0}Lv9", "Len{0}Lv9" };
		for (int k = 0; k < 5; k++)
		{
			string icon = m + "iconBot[" + k + "]";
			s.Add(icons[k], icon).Off(icon).ColliderOff(icon).Len(m + trays[k], 5);
			for (int i = 0; i < 5; i++)
			{
				string item = m + trays[k] + "[" + i + "]";
				s.Add(typeof(Level9Manager).Assembly.GetType(string.Format(items[k], i)), item).ColliderOff(item);
			}
		}
		return s;
	}
}
