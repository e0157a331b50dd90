using UnityEngine;

public static partial class SceneTables
{
	// Level 3: paste on the brush, brushing, the rinse cup with the tap, the towel, the floss, the mouthwash.
	public static Scene Level3()
	{
		Scene s = new Scene("Level3", typeof(Level3Manager), typeof(BgSoundManager), typeof(FinishLevel), typeof(CheckList),
				typeof(HomeLvl3), typeof(NextLvl3), typeof(SkipLevel3), typeof(BoikemLvl3), typeof(DanhRangLvl3), typeof(CocNuoc),
				typeof(MoVan), typeof(KhanLvl3), typeof(ChiNhaKhoa), typeof(NuocSucMieng))
			.WithSound().WithSettings("Level3Manager")
			// The finish panel and the checklist show at the end; the stickers sit on the checklist.
			.Off("FinishLevel.finish", "CheckList.checkList")
			.Slot("Level3Manager.objMove[1]", "NextLvl3").Slot("Level3Manager.objMove[2]", "BoikemLvl3")
			.Slot("Level3Manager.objMove[4]", "CocNuoc").Slot("Level3Manager.objMove[6]", "SkipLevel3")
			.Slot("Level3Manager.objMove[7]", "DanhRangLvl3").Slot("Level3Manager.objMove[9]", "KhanLvl3")
			.Slot("Level3Manager.objMove[10]", "ChiNhaKhoa").Slot("Level3Manager.objMove[12]", "NuocSucMieng")
			.Len("Level3Manager.objMove", 13).Len("Level3Manager.posMove", 21)
			.ColliderOff("NextLvl3", "BoikemLvl3", "CocNuoc", "SkipLevel3", "DanhRangLvl3", "KhanLvl3", "NuocSucMieng", "MoVan")
			.Off("Level3Manager.objMove[8]", "CocNuoc.nhonuoc")
			// The brush takes the paste; the tap handle is the cup's vannuoc; the puddle left by the rinse is wiped.
			.Tag("banchai", "DanhRangLvl3").Slot("CocNuoc.vannuoc", "MoVan").Tag("voinuoc", "voinuoc")
			.Tag("vungnuoc", "CocNuoc.nhonuoc").Slot("KhanLvl3.vungnuoc", "CocNuoc.nhonuoc")
			// The rinse hides CocNuoc.mieng; the mouthwash goes to the mouth of the princess after she moves.
			.Tag("mieng", "CocNuoc.mieng", "congchua.mieng").Child("Level3Manager.congchua", "congchua.mieng")
			.Path("launuoc", new Vector3(-1, -2, 0), new Vector3(1, -2, 0))
			// The floss head is the tool itself here (a child would not move with it), with the stains it scrubs.
			.Add(typeof(XiaRang), "ChiNhaKhoa").Slot("ChiNhaKhoa.chi", "ChiNhaKhoa").Slot("ChiNhaKhoa.chinhakhoa", "ChiNhaKhoa")
			.Len("ChiNhaKhoa.vetban", 3)
			// Drop targets stand apart below the scene, so no drag crosses another on its way.
			.At("CocNuoc.mieng", 0, -20).At("congchua.mieng", 10, -20).At("ChiNhaKhoa.vetban", 20, -30);
		for (int i = 0; i < 3; i++) s.Tag("vetban" + (i + 1), "ChiNhaKhoa.vetban[" + i + "]").At("ChiNhaKhoa.vetban[" + i + "]", -20 + 4 * i, -20);
		for (int i = 0; i < 10; i++) s.Child("CheckList.checkList", "CheckList.sticker[" + i + "]").Off("CheckList.sticker[" + i + "]");
		return s;
	}
}
