public static partial class SceneTables
{
	// The fairy's morning: each step's tool is the object carrying its script and fills the manager's slot for it
	// (comb action[0], clothes khay[3], bag khay[4], potion khay[5], Next objMove[4], Skip objMove[6]); the hair, the
	// teeth, the cauldron and the bag slots are tagged drop targets; every later step waits with its collider off.
	public static Scene Level1()
	{
		// Fields without a slot get an object named after their key, so names like
		// "Level1Manager.tocroi[0]" or "Boikem.kem" in Tag, ColliderOff and Off reach the object
		// that field receives. Slotting "Banchai.banchai[2]" to "Boikem.kem" makes both fields
		// share one object, and "Banchai.banchai[3]" points Banchai at its own object.
		Scene s = new Scene("Level1", typeof(Level1Manager), typeof(BgSoundManager), typeof(FinishLevel), typeof(CheckList),
				typeof(TienRang), typeof(Chaitoc), typeof(Boikem), typeof(Banchai), typeof(QuanAo), typeof(Ok),
				typeof(bo1), typeof(bo2), typeof(bo3), typeof(bo4), typeof(bo5), typeof(PhaThuoc),
				typeof(binh1), typeof(binh2), typeof(binh3), typeof(binh4), typeof(binh5), typeof(binh6), typeof(binh7), typeof(binh8),
				typeof(Muoi), typeof(TreoThuoc), typeof(Balo), typeof(Kim), typeof(TuiRang), typeof(CuonGiay), typeof(Kem), typeof(Hop),
				typeof(SkipLevel1), typeof(NextLevel1))
			.WithSound().WithSettings("Level1Manager")
			.Slot("Level1Manager.action[0]", "Chaitoc").Slot("Level1Manager.khay[3]", "QuanAo")
			.Slot("Level1Manager.khay[4]", "Balo").Slot("Level1Manager.khay[5]", "PhaThuoc")
			.Slot("Level1Manager.objMove[4]", "NextLevel1").Slot("Level1Manager.objMove[6]", "SkipLevel1")
			.Slot("Level1Manager.tienrang", "TienRang").Slot("Balo.tienrang", "TienRang").Slot("TreoThuoc.tienrang", "TienRang")
			.Slot("Chaitoc.kem", "Boikem").Slot("Boikem.banchai1", "Banchai").Slot("Banchai.banchai[3]", "Banchai")
			.Slot("Banchai.banchai[2]", "Boikem.kem").Slot("PhaThuoc.muoi", "Muoi").Slot("PhaThuoc.binhthuoc", "TreoThuoc")
			.Len("Level1Manager.khay", 6).Len("Level1Manager.action", 1).Len("Level1Manager.objMove", 7)
			.Len("Level1Manager.tocroi", 3).Len("Level1Manager.khayquanao", 6).Len("Level1Manager.quanaothay", 5)
			.Len("Level1Manager.posHuongDan", 10).Len("PhaThuoc.listThuoc", 8).Len("PhaThuoc.listLuaChon", 8)
			.Len("PhaThuoc.pos", 17).Len("Balo.chondo", 5).Len("Balo.datdo", 5).Len("Balo.pos", 5).Len("Banchai.banchai", 4)
			.Tag("tocroi", "Level1Manager.tocroi[0]", "Level1Manager.tocroi[1]", "Level1Manager.tocroi[2]")
			.Tag("banchai", "Banchai").Tag("mieng", "Banchai.banchai[0]").Tag("chauphep", "Chau")
			.ColliderOff("Chaitoc", "Boikem", "Banchai", "Banchai.banchai[0]", "QuanAo", "Balo", "PhaThuoc", "Muoi",
				"TreoThuoc", "NextLevel1", "SkipLevel1")
			.ColliderOff("Level1Manager.tocroi[0]", "Level1Manager.tocroi[1]", "Level1Manager.tocroi[2]")
			.Off("Level1Manager.tayhuongdan", "Level1Manager.tayhuongdanchaidau", "Banchai.banchai[1]", "Boikem.kem",
				"Muoi.nutchai", "Muoi.nuocchai", "TreoThuoc");
		// These lists pair by index with the slots below. clothes[k] fills khayquanao[k], so Ok
		// lands at index 5, and items[k] fills Balo.chondo[k]. Both counts agree with the Len
		// calls above.
		string[] clothes = { "bo1", "bo2", "bo3", "bo4", "bo5", "Ok" }, items = { "Kim", "TuiRang", "CuonGiay", "Kem", "Hop" };
		for (int k = 0; k < 6; k++) s.Slot("Level1Manager.khayquanao[" + k + "]", clothes[k]);
		// The bottle names are shifted by one: k = 0 slots "binh1" and k = 7 slots "binh8". Slot
		// and ColliderOff return the same Scene, so the chained calls add to s without reassigning
		// it.
		for (int k = 0; k < 8; k++) s.Slot("PhaThuoc.listThuoc[" + k + "]", "binh" + (k + 1)).ColliderOff("binh" + (k + 1));
		// datdo[k] has no slot, so it becomes the object named "Balo.datdo[k]", and the tag and
		// ColliderOff given under that name land on it. Each of the five datdo objects is a xeptui
		// drop target.
		for (int k = 0; k < 5; k++)
			s.Slot("Balo.chondo[" + k + "]", items[k]).ColliderOff(items[k], "Balo.datdo[" + k + "]").Tag("xeptui", "Balo.datdo[" + k + "]");
		return s;
	}
}
