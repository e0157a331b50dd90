/*
 * Builds the level 8 scene table by chaining calls on one Scene: first the manager and level-wide
 * types, then three tool and sensor pairs, nine puzzle pieces with their slots, and five germs.
 * Each array path is sized with Len before its indexed elements are used. The loops build names
 * and positions from the index, so each type array and its matching name array must keep the same
 * length and order.
 */
using System;

public static partial class SceneTables
{
	// The dentist's chair: brush, suction and magnifier each carry their sensor as a child that moves with them and
	// come to the same working spot; the stains, the saliva and the mouth are their tagged targets. The nine puzzle
	// pieces (each the object carrying its script) sit in a row left of their tagged slots.
	public static Scene Level8()
	{
		Scene s = new Scene("Level8", typeof(Level8Manager), typeof(SkipLv8), typeof(BgSoundManager),
				typeof(FinishLevel), typeof(CheckList))
			.WithSound().WithSettings("Level8Manager")
			.Add(typeof(NextLv9), "Level8Manager.next")
			.Add(typeof(HomeLv4), "Level8Manager.home")
			.Add(typeof(BatDenLv8), "Level8Manager.bongden")
			.Add(typeof(ExitGhepRangLv8), "Level8Manager.exitGhepRang")
			.Len("Level8Manager.vetban", 2).Len("Level8Manager.muitenvetban", 2)
			.Len("Level8Manager.introPos", 2).Len("Level8Manager.congchuaPos", 3).Len("Level8Manager.movePos", 2)
			.Len("Level8Manager.virus", 5).Len("Level8Manager.virusDie", 5)
			.At("Level8Manager.movePos[0]", 0, 10).At("Level8Manager.movePos[1]", 20, 10)
			.Tag("vetban1", "Level8Manager.vetban[0]").At("Level8Manager.vetban[0]", -3, 14)
			.Tag("vetban2", "Level8Manager.vetban[1]").At("Level8Manager.vetban[1]", 3, 14)
			.Tag("vungnuoc", "Level8Manager.nuocmieng").At("Level8Manager.nuocmieng", 0, 18)
			.Tag("mieng", "Level8Manager.mieng").At("Level8Manager.mieng", 0, 22)
			.ColliderOff("Level8Manager.next", "Level8Manager.bongden", "Level8Manager.exitGhepRang")
			.Off("Level8Manager.gheprang", "Level8Manager.dietkhuan", "Level8Manager.bongdenbat",
				"Level8Manager.tayhuongdan", "Level8Manager.muitenhuongdan",
				"Level8Manager.muitenvetban[0]", "Level8Manager.muitenvetban[1]");
		// tools[i], sensors[i], toolSlots[i] and sensorSlots[i] are matched by index, so
		// reordering one array alone gives a tool the wrong sensor.
		Type[] tools = { typeof(ChoiDrag), typeof(VoiHutDragLv8), typeof(KinhDragLv8) },
			sensors = { typeof(ChoiLauLv8), typeof(HutNuocLv8), typeof(KinhSoiLv8) };
		string[] toolSlots = { "choi", "voihut", "kinhlup" }, sensorSlots = { "choilau", "hutnuoc", "kinhlupsoi" };
		for (int i = 0; i < 3; i++)
		{
			string tool = "Level8Manager." + toolSlots[i], sensor = "Level8Manager." + sensorSlots[i];
			// Each tool and its sensor get the same spot, 4 units apart in y from the next pair: i
			// = 0 at (20, 14), i = 1 at (20, 18), i = 2 at (20, 22).
			s.Add(tools[i], tool).Add(sensors[i], sensor).Child(tool, sensor)
				.At(tool, 20, 14 + 4 * i).At(sensor, 20, 14 + 4 * i).ColliderOff(tool);
		}
		Type[] pieces = { typeof(Manh0Lv8), typeof(Manh1Lv8), typeof(Manh2Lv8), typeof(Manh3Lv8), typeof(Manh4Lv8),
			typeof(Manh5Lv8), typeof(Manh6Lv8), typeof(Manh7Lv8), typeof(Manh8Lv8) };
		s.Len("Level8Manager.manhgheptrai", 9).Len("Level8Manager.manhghepphai", 9).Len("Level8Manager.manhgheptraiPos", 9);
		for (int k = 0; k < 9; k++)
		{
			string piece = "Level8Manager.manhgheptrai[" + k + "]", slot = "Level8Manager.manhghepphai[" + k + "]";
			// Each piece carries two scripts, its own ManhNLv8 and MouseDragLv8, and every slot
			// shares the tag thung1. Home positions run x = 2k - 30 and slots x = 2k + 10, both at
			// y -10: piece 0 sits at -30 with slot 0 at 10, and piece 8 sits at -14 with slot 8 at
			// 26.
			s.Add(pieces[k], piece).Add(typeof(MouseDragLv8), piece).Off(piece).ColliderOff(piece, slot).Tag("thung1", slot)
				.At("Level8Manager.manhgheptraiPos[" + k + "]", 2 * k - 30, -10).At(slot, 2 * k + 10, -10);
		}
		Type[] germs = { typeof(Virus0Lv8), typeof(Virus1Lv8), typeof(Virus2Lv8), typeof(Virus3Lv8), typeof(Virus4Lv8) };
		// virus[k] and virusDie[k] share the index and stay within the length 5 that Len sets
		// above.
		for (int k = 0; k < 5; k++)
			s.Add(germs[k], "Level8Manager.virus[" + k + "]").ColliderOff("Level8Manager.virus[" + k + "]")
				.Off("Level8Manager.virusDie[" + k + "]");
		return s;
	}
}
