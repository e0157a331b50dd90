using System;

public static partial class SceneTables
{
	// The last level: eight flowers onto the bouquet, five crown pieces onto the crown, then the princess and the fairy speak.
	public static Scene Level10()
	{
		const string m = "Level10Manager.";
		Scene s = new Scene("Level10", typeof(Level10Manager), typeof(BgSoundManager), typeof(FinishLevel),
				typeof(ThayDoCongChuaManager), typeof(SkipLv10), typeof(HomeLv4))
			.WithSound().WithSettings("Level10Manager")
			.Add(typeof(GhepHoaLv10), m + "iconRight[0]")
			.Add(typeof(GhepMuLv10), m + "iconRight[1]")
			.Add(typeof(PrincessNoiLv10), m + "popupPrincess")
			.Add(typeof(TienNoiLv10), m + "popupTien")
			.Len(m + "hoa", 8).Len(m + "hoaKhay", 8).Len(m + "bohoa", 8).Len(m + "mu", 5).Len(m + "muKhay", 5)
			.Off(m + "bohoa1", m + "bohoa2", m + "vuongmien1", m + "vuongmien2", m + "popupPrincess", m + "popupTien")
			.ColliderOff(m + "iconRight[0]", m + "iconRight[1]", m + "popupPrincess", m + "popupTien");
		// Each piece is the object its manager slot names, with its drag follower; each target carries its drop tag.
		Type[] flowers = { typeof(Hoa0Lv10), typeof(Hoa1Lv10), typeof(Hoa2Lv10), typeof(Hoa3Lv10),
			typeof(Hoa4Lv10), typeof(Hoa5Lv10), typeof(Hoa6Lv10), typeof(Hoa7Lv10) };
		for (int i = 0; i < flowers.Length; i++)
		{
			string hoa = m + "hoa[" + i + "]", khay = m + "hoaKhay[" + i + "]";
			s.Add(flowers[i], hoa).Add(typeof(MouseDragLv10), hoa).Off(hoa, m + "bohoa[" + i + "]").ColliderOff(hoa, khay).Tag("xeptui", khay);
		}
		Type[] crown = { typeof(Mu0Lv10), typeof(Mu1Lv10), typeof(Mu2Lv10), typeof(Mu3Lv10), typeof(Mu4Lv10) };
		for (int i = 0; i < crown.Length; i++)
		{
			string mu = m + "mu[" + i + "]", khay = m + "muKhay[" + i + "]";
			s.Add(crown[i], mu).Add(typeof(MouseDragLv10), mu).Off(mu, khay).ColliderOff(mu).Tag("thung1", khay);
		}
		return s;
	}
}
