using System;

public static partial class SceneTables
{
	// Three cleaning trays, each bringing its tool (the scrubbing part a child that moves with it) to the active spot
	// below three tagged stains; then three dress trays opening one row of the carousel: the items are children of the
	// panel, laid out 2 apart from the centre, and each is the object carrying its pick script.
	public static Scene Level6()
	{
		Scene s = new Scene("Level6", typeof(Level6Manager), typeof(ScrollManager), typeof(SkipLv6), typeof(HomeLv4),
				typeof(BgSoundManager), typeof(FinishLevel), typeof(CheckList))
			.WithSound().WithSettings("Level6Manager")
			.Add(typeof(NextLv6), "Level6Manager.next")
			.Add(typeof(OkLv6), "Level6Manager.ok")
			.Add(typeof(NextUILv6), "ScrollManager.nextScroll")
			.Add(typeof(BackUILV6), "ScrollManager.backScroll")
			.Len("Level6Manager.KhayMove", 11).Len("Level6Manager.KhayPos", 11)
			.Len("Level6Manager.vetban", 6).Len("Level6Manager.vetbanArrow", 6)
			.Len("Level6Manager.vetnut", 3).Len("Level6Manager.vetnutArrow", 3)
			.Path("rangbay", new UnityEngine.Vector3(-1, -2, 0), new UnityEngine.Vector3(0, 0, 0))
			.At("Level6Manager.KhayPos[9]", 0, 10).At("Level6Manager.KhayPos[10]", 20, 10)
			.At("Level6Manager.canvas", 0, -20).At("ScrollManager.panel", 0, -20).At("ScrollManager.center", 0, -20)
			.Child("Level6Manager.canvas", "ScrollManager.panel", "ScrollManager.nextScroll", "ScrollManager.backScroll")
			.Off("Level6Manager.ok", "Level6Manager.canvas", "Level6Manager.rang", "Level6Manager.tayhuongdan");
		Type[] trays = { typeof(KhayKhanLv6), typeof(KhayChoiLv6), typeof(KhayKeoLv6),
			typeof(ClickQuanAoLv6), typeof(GiayClickLv6), typeof(NoClickLv6) };
		for (int i = 0; i < 11; i++)
		{
			if (i >= 1 && i <= 6) s.Add(trays[i - 1], "Level6Manager.KhayMove[" + i + "]");
			s.ColliderOff("Level6Manager.KhayMove[" + i + "]");
		}
		Type[] tools = { typeof(KhanLv6), typeof(ChoiLv6), typeof(KeoLv6) }, heads = { typeof(KhanLauLv6), typeof(ChaiRangLv6), typeof(DoKeoLv6) };
		string[] headSlots = { "khanlau", "chairang", "dokeo" };
		for (int i = 0; i < 3; i++)
		{
			string tool = "Level6Manager.KhayMove[" + (i + 7) + "]", head = tool + "." + headSlots[i];
			s.Add(tools[i], tool).Add(heads[i], head).Child(tool, head).At(tool, 20, 10).At(head, 20, 10).ColliderOff(head);
		}
		// Stains: cloth row, brush row, spray row, each tagged vetban1..3 from the left.
		for (int i = 0; i < 9; i++)
		{
			string stain = i < 6 ? "Level6Manager.vetban[" + i + "]" : "Level6Manager.vetnut[" + (i - 6) + "]";
			string arrow = i < 6 ? "Level6Manager.vetbanArrow[" + i + "]" : "Level6Manager.vetnutArrow[" + (i - 6) + "]";
			s.Tag("vetban" + (i % 3 + 1), stain).At(stain, i % 3 * 4 - 4, 16 + i / 3 * 4).ColliderOff(stain).Off(arrow);
		}
		string[] rows = { "quanao", "giay", "no" };
		Type[][] picks = {
			new[] { typeof(Bo0Lv6), typeof(Bo1Lv6), typeof(Bo2Lv6), typeof(Bo3Lv6), typeof(Bo4Lv6) },
			new[] { typeof(Giay0Lv6), typeof(Giay1Lv6), typeof(Giay2Lv6), typeof(Giay3Lv6), typeof(Giay4Lv6), typeof(Giay5Lv6) },
			new[] { typeof(No0Lv6), typeof(No1Lv6), typeof(No2Lv6), typeof(No3Lv6), typeof(No4Lv6) } };
		for (int r = 0; r < 3; r++)
		{
			string items = "Level6Manager." + rows[r];
			int n = picks[r].Length;
			s.Len(items, n).Len(items + "Thay", n).Len("ScrollManager." + rows[r], n);
			for (int k = 0; k < n; k++)
			{
				string item = items + "[" + k + "]";
				s.Add(picks[r][k], item).Slot("ScrollManager." + rows[r] + "[" + k + "]", item)
					.At(item, 2 * k, -20).Child("ScrollManager.panel", item).ColliderOff(item).Off(item, items + "Thay[" + k + "]");
			}
		}
		return s;
	}
}
