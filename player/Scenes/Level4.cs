using System;

public static partial class SceneTables
{
	// The dress-up: khayMove[2..6] are the five trays, each with exactly five items carrying their scripts; the popups,
	// the two potion bottles and the photo frame wait hidden. Next's collider is on: a first play finishes through it.
	public static Scene Level4()
	{
		Scene s = new Scene("Level4", typeof(Level4Manager), typeof(BgSoundManager), typeof(FinishLevel), typeof(CheckList),
				typeof(ThayDoCongChuaManager), typeof(TakePicture), typeof(SkipLvl4), typeof(HomeLv4))
			.WithSound().WithSettings("Level4Manager")
			.Add(typeof(NextLv4), "Level4Manager.next")
			.Add(typeof(TakePicLv4), "Level4Manager.takePic")
			.Add(typeof(SavePicLv4), "Level4Manager.savePic")
			.Add(typeof(ExitPicLv4), "Level4Manager.exitPic")
			.Add(typeof(UongThuocLv4), "Level4Manager.binhthuoc")
			.Add(typeof(UongThuoc2Lv4), "Level4Manager.binhthuoc2")
			.Add(typeof(PopupPrincessLv4), "Level4Manager.popupCongChua")
			.Add(typeof(PopupTienLv4), "Level4Manager.popupTien")
			.Len("Level4Manager.khayMove", 8).Len("Level4Manager.posMove", 25).Len("Level4Manager.quanaotienrang", 5)
			// The right hand is only moved and hidden, so it rides on the first bottle.
			.Child("Level4Manager.binhthuoc", "Level4Manager.tayhuongdanphai")
			.ColliderOff("Level4Manager.popupCongChua", "Level4Manager.popupTien", "Level4Manager.savePic", "Level4Manager.exitPic")
			.Off("Level4Manager.binhthuoc", "Level4Manager.binhthuoc2", "Level4Manager.binhthuoc3", "Level4Manager.takePic",
				"Level4Manager.khunghinh", "Level4Manager.popupCongChua", "Level4Manager.popupTien", "Level4Manager.tayhuongdantrai");
		Type[] trays = { typeof(KhayVayLv4), typeof(KhayGiayLv4), typeof(KhayTuiLv4), typeof(KhayVuongMienLv4), typeof(KhayTrangSucLv4) };
		string[] kinds = { "vay", "giay", "tui", "vuongmien", "trangsuc" }, scripts = { "Vay", "Giay", "Tui", "VuongMien", "TrangSuc" };
		for (int i = 0; i < 5; i++)
		{
			string tray = "Level4Manager.khayMove[" + (i + 2) + "]", items = "Level4Manager." + kinds[i];
			s.Add(trays[i], tray).ColliderOff(tray).Len(items + "Move", 5).Len(items + "Thay", 5);
			for (int k = 0; k < 5; k++)
				s.Add(typeof(Level4Manager).Assembly.GetType(scripts[i] + k + "Lv4"), items + "Move[" + k + "]")
					.ColliderOff(items + "Move[" + k + "]").Off(items + "Thay[" + k + "]");
		}
		return s;
	}
}
