/*
 * Builds the Level2 scene table from the managers and the three lesson scripts. One loop per
 * lesson then puts each answer, item or tooth script on its own object and slots it into that
 * lesson's array. Each of these objects is parented under its lesson's popup, so the group shows
 * and hides with that popup.
 */
using System;

public static partial class SceneTables
{
	// Level 2: the quiz (Lesson1), the items into their bins (Lesson2), the good teeth into the tooth box (Lesson3).
	public static Scene Level2()
	{
		// Order matters here: answer i fills luachon[i] and sits under chondung[i / 2], so entries
		// 0–1, 2–3 and 4–5 are the answer pairs of questions 0, 1 and 2.
		Type[] answers = { typeof(nuochoaqua), typeof(Nuocsodales2), typeof(banhmy), typeof(Keongotles2), typeof(tao), typeof(Kemles3) };
		Type[] items = { typeof(Kemles2), typeof(BanchaiLes2), typeof(Khangiay), typeof(KeoVienLes2), typeof(KeoMutLes2),
			typeof(BanhKemLes2), typeof(ChuoiLes2), typeof(TaoLes2), typeof(NhoLes2) };
		Type[] teeth = { typeof(Rang0), typeof(Rang1), typeof(Rang2), typeof(Rang3), typeof(Rang4), typeof(Rang5) };
		Scene s = new Scene("Level2", typeof(Level2Manager), typeof(BgSoundManager), typeof(FinishLevel), typeof(CheckList),
				typeof(HomeLevel2), typeof(NextLevel2), typeof(SkipLevel2), typeof(Lesson1), typeof(Lesson2), typeof(Lesson3))
			.WithSound().WithSettings("Level2Manager")
			// The finish panel and the checklist show at the end; the stickers sit on the checklist.
			.Off("FinishLevel.finish", "CheckList.checkList")
			.Slot("Level2Manager.objMove[2]", "NextLevel2").Slot("Level2Manager.objMove[3]", "Lesson2")
			.Slot("Level2Manager.objMove[4]", "Lesson3").Slot("Level2Manager.objMove[5]", "Lesson1")
			.Slot("Level2Manager.objMove[6]", "SkipLevel2")
			.ColliderOff("NextLevel2", "Lesson2", "Lesson3", "Lesson1", "SkipLevel2")
			.Off("Level2Manager.objMove[7]", "Lesson1.popup", "Lesson2.popup2", "Lesson3.popup3")
			// Each question's pair of answers sits under its chondung; only the first question shows at start.
			.Len("Lesson1.chondung", 3).Len("Lesson1.luachon", 6)
			.Child("Lesson1.popup", "Lesson1.chondung[0]", "Lesson1.chondung[1]", "Lesson1.chondung[2]")
			.Off("Lesson1.chondung[1]", "Lesson1.chondung[2]", "Lesson1.tick[0]", "Lesson1.tick[1]", "Lesson1.tick[2]", "Lesson1.tick[3]")
			.Tag("thung1", "thung1").Tag("thung2", "thung2").Tag("thung3", "thung3").Tag("demrang", "demrang")
			.Child("Lesson2.popup2", "thung1", "thung2", "thung3").Child("Lesson3.popup3", "demrang")
			.Len("Lesson2.catdo", 9).Len("Lesson3.rang", 6);
		// Stickers 0 to 9 each go under checkList and start hidden.
		for (int i = 0; i < 10; i++) s.Child("CheckList.checkList", "CheckList.sticker[" + i + "]").Off("CheckList.sticker[" + i + "]");
		// Add places each script on an object named after its class, so answers[i].Name is that
		// object's name. For example, i = 3 puts the answer under chondung[1].
		for (int i = 0; i < answers.Length; i++)
			s.Add(answers[i]).Slot("Lesson1.luachon[" + i + "]", answers[i].Name).ColliderOff(answers[i].Name)
				.Child("Lesson1.chondung[" + i / 2 + "]", answers[i].Name);
		// The nine items fill catdo[0..8] and sit under popup2 beside the three bins.
		for (int i = 0; i < items.Length; i++)
			s.Add(items[i]).Slot("Lesson2.catdo[" + i + "]", items[i].Name).ColliderOff(items[i].Name).Child("Lesson2.popup2", items[i].Name);
		// The six teeth go under popup3 together with demrang.
		for (int i = 0; i < teeth.Length; i++)
			s.Add(teeth[i]).Slot("Lesson3.rang[" + i + "]", teeth[i].Name).ColliderOff(teeth[i].Name).Child("Lesson3.popup3", teeth[i].Name);
		return s;
	}
}
