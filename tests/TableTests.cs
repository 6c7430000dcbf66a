/*
 * Tests the game's data tables against the rows in the table notes, with each test run on a fresh
 * world built by the constructor. The tests cover several paths. Text lookups are checked for all
 * fifteen languages. The three save files are written, then read back into a new Constant. Mission
 * wins are driven through Select then Win, which must run in that order because Win saves against
 * whatever group, episode and difficulty Select last set. The remaining tests read research,
 * reset, repair and quest figures straight from the loaded rows. State is shared through
 * Constant.Instance, static UI fields and PlayerPrefs, so every test sets what it reads.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Tables: loading, texts, the save files, mission progress, daily quests and the
/// lab, reset, repair and quest figures read from the rows in the table notes.
/// </summary>
public class TableTests
{
	/// <summary>
	/// Index i maps to language value i + 1, so this order must match the Language enum, which
	/// starts one past zero.
	/// </summary>
	static readonly string[] Codes = { "KO", "EN", "ES", "PT", "RU", "FR", "DE", "IT", "TR", "ID", "JA", "TH", "ZH", "VI", "HI" };
	/// <summary>
	/// Reads Constant.Instance on each access, so after World.NewConstant the next use sees the new
	/// instance rather than a stale one.
	/// </summary>
	static Constant C { get { return Constant.Instance; } }

	/// <summary>
	/// xUnit builds a new instance per test, so this runs before every test and gives each one new
	/// tables, a new Constant and an empty data folder.
	/// </summary>
	public TableTests()
	{
		World.Fresh();
		PrefsMgr._Language = PrefsMgr.Language.English;
	}

	/// <summary>
	/// Types 0, 1 and 2 name the three save files; all of them sit under the per-test data folder
	/// set by World.Fresh.
	/// </summary>
	static string SavePath(int type) { return Application.persistentDataPath + TableMgr.SaveFileName(type); }

	[Fact]
	public void LoadAllFillsEveryTableOnce()
	{
		// A local function, so the same list can be read again after the second LoadAll and
		// compared in the same order; the last five entries count the grouped link lists, not
		// whole tables.
		int[] Counts() => new[] {
			TableMgr.fighter.Count, TableMgr.fighterReinforce.Count, TableMgr.npc.Count, TableMgr.npcWeapon.Count,
			TableMgr.episode.Count, TableMgr.mission.Count, TableMgr.mission_text.Count, TableMgr.missionReward_Info.Count,
			TableMgr.item_consumable.Count, TableMgr.item_info.Count, TableMgr.itemDrop.Count, TableMgr.itemDropBox.Count,
			TableMgr.itemDropRate.Count, TableMgr.text_ui.Count, TableMgr.text_message.Count, TableMgr.shop_exchange.Count,
			TableMgr.shop_fighter.Count, TableMgr.shop_fighter_a.Count, TableMgr.shop_fighter_c.Count, TableMgr.shop_battleZone.Count,
			TableMgr.researchTab.Count, TableMgr.researchType.Count, TableMgr.researchInstitute_Info.Count,
			TableMgr.initialization_info.Count, TableMgr.repair_Info.Count, TableMgr.quest_Info.Count, TableMgr.quest_Text.Count,
			TableMgr.dailyQuest_Info.Count, TableMgr.package_Info.Count,
			TableMgr.researchTabGradeLink[4][1].Count, TableMgr.repairGradeLink[2].Count, TableMgr.initGradeLink[1].Count,
			TableMgr.dailyQuest_InfoList[2].Count, TableMgr.missionRewardGroup[3].Count,
		};
		int[] expected = { 10, 1, 5, 3, 4, 18, 6, 9, 6, 8, 1, 1, 2, 236, 29, 9, 5, 3, 2, 1, 5, 14, 28, 4, 4, 12, 16, 12, 1, 4, 2, 2, 5, 3 };
		Assert.True(TableMgr.loaded);
		Assert.Equal(expected, Counts());

		// A second run (the flag cleared, as after a failed step) must not add rows a second time.
		TableMgr.loaded = false;
		// If LoadAll appended to lists that were already filled, each count would come out larger
		// than expected, for example doubled.
		TableMgr.LoadAll();
		Assert.True(TableMgr.loaded);
		Assert.Equal(expected, Counts());
	}

	[Fact]
	public void TextsComeInTheChosenLanguageAndEmptyPastTheEnd()
	{
		// The pivot starts at Right so that the later check can show Text_UIGetText turning a
		// right pivot into Left.
		var label = new GameObject("Label").AddComponent<UILabel>();
		label.pivot = UIWidget.Pivot.Right;
		for (int i = 0; i < Codes.Length; ++i)
		{
			string code = Codes[i];
			// Only ES and PT have their own wording in these rows; every other language falls back
			// to the English text followed by its code.
			bool translated = code == "ES" || code == "PT";
			// For example, i = 0 sets language 1 for KO, and i = 14 sets language 15 for HI.
			PrefsMgr._Language = (PrefsMgr.Language)(i + 1);
			Assert.Equal((translated ? "Maximo " : "Max ") + code, TableMgr.Text_UIGetText(label, 235));
			Assert.Equal((translated ? "Episodio" : "Episode") + " B1 " + code, TableMgr.EpisodeGetText(2));
			Assert.Equal("Ace Pilot " + code, TableMgr.Text_QuestTitleGetText(null, 0));
			string order = code == "ES" ? "Completa {0} misiones" : code == "PT" ? "Complete {0} missoes" : "Clear {0} missions";
			Assert.Equal(order + " " + code, TableMgr.Text_QuestOrderGetText(null, 0));
		}
		Assert.Equal(UIWidget.Pivot.Left, label.pivot);

		// Index 236 is one past the 236 text_ui rows, and 16 is one past the 16 quest_Text rows,
		// so each lookup past the end returns an empty string instead of throwing.
		Assert.Equal("", TableMgr.Text_UIGetText(null, 236));
		Assert.Equal("", TableMgr.Text_QuestTitleGetText(null, 16));
		Assert.Equal("", TableMgr.Text_QuestOrderGetText(null, 16));
	}

	[Fact]
	public void SaveFilesRoundTripANewPlayer()
	{
		C.userBP.Self = 70;
		C.userItems[3] = 4;
		C.data[2] = 0x21;
		C.saveData1[21] = 2;
		C.saveData2[1] = 4;
		C.questLV[6] = 2;
		C.questNow[11] = 9;
		C.dailyQuestNum[2] = 3;
		C.dailyQuestNow[4] = 2;
		C.dailyQuestClear[5] = true;
		// Copies are taken before saving, so the later equality checks compare against the values
		// set here, not against arrays the reload may have replaced.
		byte[] save1 = (byte[])C.saveData1.Clone(), save2 = (byte[])C.saveData2.Clone();

		TableMgr.SaveForEncrypt(true);
		for (int t = 0; t < 3; ++t) Assert.True(File.Exists(SavePath(t)));

		// Dropping the instance makes the next access build a fresh Constant, so every value
		// checked below has to come from the files.
		World.NewConstant();
		TableMgr.LoadForDecrypt(false);

		// The player money values were never set in this test, so they show SetDefault's amounts
		// making the round trip.
		Assert.Equal(5000, C.userM.Self);
		Assert.Equal(500, C.userGold.Self);
		Assert.Equal(70, C.userBP.Self);
		Assert.Equal(save1, C.saveData1);
		Assert.Equal(save2, C.saveData2);
		Assert.Equal(4, C.userItems[3]);
		Assert.Equal(0x21, C.data[2]);
		Assert.Equal(2, C.questLV[6]);
		Assert.Equal(9, C.questNow[11]);
		Assert.Equal(new[] { 0, 0, 3, 0, 0, 0 }, C.dailyQuestNum);
		Assert.Equal(new[] { 0, 0, 0, 0, 2, 0 }, C.dailyQuestNow);
		Assert.Equal(new[] { false, false, false, false, false, true }, C.dailyQuestClear);
	}

	/// <summary>
	/// The order matters: the mission index must be set before SaveCheckResult, which saves the
	/// result for the selected mission.
	/// </summary>
	static void Win(int mission)
	{
		MissionInfoCtl.mSelectIdx = mission;
		TableMgr.SaveCheckResult(true);
	}

	/// <summary>
	/// The group picks the save array, with 1 writing saveData1 and 2 writing saveData2;
	/// SetMissionUpdate must run after the three fields are set.
	/// </summary>
	static void Select(int group, int difficulty, int episode = 0)
	{
		C.userGroup = group;
		EpisodeCtl.selectIdx = episode;
		DifficultyBtn.DifficultyLevel = difficulty;
		EpisodeCtl.SetMissionUpdate();
	}

	[Fact]
	public void MissionWinsOpenSlotsAndCloseEpisodeRows()
	{
		MainPivot.selectIdx = 0;
		PrefsMgr.SetCamp(0);
		MainUIMgr.state = MainUIMgr.STATE.MissionInfo;
		// Group 1 wins must leave saveData2 alone, and this copy is what proves it at the end of
		// the difficulty-2 block.
		byte[] untouched = (byte[])C.saveData2.Clone();

		// Difficulty 0, episode A1 (missions 0 and 1): the win opens the next slot and the row above.
		Select(1, 0);
		Win(0);
		// In these slots 2 marks a cleared mission and 1 an opened one; here slot 20 is cleared
		// and slot 21 is opened, 12 bytes below slot 32, which is also opened.
		Assert.Equal(new byte[] { 2, 1 }, C.saveData1[20..22]);
		Assert.Equal(1, C.saveData1[32]);
		Assert.Equal(4, C.saveData1[0]);
		Assert.Equal(0, PrefsMgr._Camp);

		Win(1);
		Assert.Equal(new byte[] { 2, 2, 1 }, C.saveData1[20..23]);
		Assert.Equal(new byte[] { 1, 1 }, C.saveData1[32..34]);
		// Clearing both missions of the row turns byte 0 to 1 and sets byte 1 to 4, the same value
		// byte 0 had after the first win, and sets the camp flag.
		Assert.Equal(1, C.saveData1[0]);
		Assert.Equal(4, C.saveData1[1]);
		Assert.Equal(1, PrefsMgr._Camp);
		Assert.Equal(MainUIMgr.STATE.Main, MainUIMgr.state);

		// Difficulty 1 opens only the same mission one row up; a full row gives state 2.
		Select(1, 1);
		Win(0);
		Assert.Equal(new byte[] { 2, 1 }, C.saveData1[32..34]);
		Assert.Equal(new byte[] { 1, 0 }, C.saveData1[44..46]);
		Win(1);
		Assert.Equal(2, C.saveData1[0]);

		// Difficulty 2: a full row gives state 3.
		Select(1, 2);
		Win(0);
		// A first win on a higher difficulty leaves byte 0 at the state already reached; only
		// completing the row raises it, here to 3.
		Assert.Equal(2, C.saveData1[0]);
		Win(1);
		Assert.Equal(new byte[] { 2, 2 }, C.saveData1[44..46]);
		Assert.Equal(3, C.saveData1[0]);
		Assert.Equal(untouched, C.saveData2);

		// Another group writes saveData2 by the same rules; the camp flag is set only once.
		MainUIMgr.state = MainUIMgr.STATE.MissionInfo;
		byte[] group1 = (byte[])C.saveData1.Clone();
		Select(2, 0);
		Win(0);
		Win(1);
		Assert.Equal(new byte[] { 2, 2, 1 }, C.saveData2[20..23]);
		Assert.Equal(new byte[] { 1, 1 }, C.saveData2[32..34]);
		Assert.Equal(1, C.saveData2[0]);
		Assert.Equal(4, C.saveData2[1]);
		Assert.Equal(group1, C.saveData1);
		// The state stays MissionInfo because the camp flag was already set by group 1, so that
		// step does not repeat.
		Assert.Equal(MainUIMgr.STATE.MissionInfo, MainUIMgr.state);

		// The episode that the wins opened is then played: its first mission loads.
		Select(1, 0, 1);
		MissionInfoCtl.mSelectIdx = 0;
		EngineHost.LoadScene(LoadingMgr.SCENE_GAME);
		// Waits at most 500 frames for the game manager to report loading done; a false result
		// means the opened episode did not load.
		Assert.True(EngineHost.RunUntil(() => TagMgr.GameMgr != null && TagMgr.GameMgr.bLoadingCpmplete, 500));
		World.NoErrors();
	}

	[Fact]
	public void FailedMissionOnlySaves()
	{
		// Fighter 8 is chosen so that the PlayerPrefs check at the end can only pass if the loss
		// path stored this selection.
		MainPivot.selectIdx = 8;
		Select(1, 0);
		MissionInfoCtl.mSelectIdx = 0;
		byte[] save1 = (byte[])C.saveData1.Clone(), save2 = (byte[])C.saveData2.Clone();
		// Checked first, so the files found afterwards can only have come from this failed result.
		Assert.False(File.Exists(SavePath(0)));

		TableMgr.SaveCheckResult(false);

		Assert.Equal(save1, C.saveData1);
		Assert.Equal(save2, C.saveData2);
		for (int t = 0; t < 3; ++t) Assert.True(File.Exists(SavePath(t)));
		Assert.Equal(8, PlayerPrefs.GetInt("Fighter"));
	}

	[Fact]
	public void DailyQuestsRollOnceADay()
	{
		Assert.False(File.Exists(SavePath(2)));
		// Junk values that the roll must replace; 99 lies outside every daily list, which the
		// range check below catches.
		C.dailyQuestNum[0] = 99;
		C.dailyQuestNow[1] = 5;
		C.dailyQuestClear[1] = true;

		// No daily file exists yet, so this first call rolls new picks, clears progress, stores
		// today and writes save file 2.
		TableMgr.CheckDailyQuest();
		Assert.Equal(DateTime.Now.Month, PlayerPrefs.GetInt("dailyQuestMonth"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("dailyQuestDay"));
		Assert.True(File.Exists(SavePath(2)));
		for (int i = 0; i < 6; ++i)
			Assert.InRange(C.dailyQuestNum[i], 0, TableMgr.dailyQuest_InfoList[i].Count - 1);
		Assert.Equal(new int[6], C.dailyQuestNow);
		Assert.Equal(new bool[6], C.dailyQuestClear);

		// The same day keeps picks and progress.
		C.dailyQuestNum[0] = 99;
		C.dailyQuestNow[1] = 5;
		C.dailyQuestClear[1] = true;
		TableMgr.CheckDailyQuest();
		Assert.Equal(99, C.dailyQuestNum[0]);
		Assert.Equal(5, C.dailyQuestNow[1]);
		Assert.True(C.dailyQuestClear[1]);

		// Another stored day rerolls and clears.
		PlayerPrefs.SetInt("dailyQuestDay", DateTime.Now.Day % 28 + 1);
		TableMgr.CheckDailyQuest();
		Assert.Equal(0, C.dailyQuestNum[0]);
		Assert.Equal(0, C.dailyQuestNow[1]);
		Assert.False(C.dailyQuestClear[1]);
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("dailyQuestDay"));
	}

	/// <summary>
	/// Each fighter owns 20 bytes of data, one per research type, with the high and low research
	/// counts packed as nibbles. For example, fighter 0, HP, 3 and 2 stores 0x32.
	/// </summary>
	static void Researched(int fighter, TableMgr.eRESEARCH_TYPE type, int high, int low)
	{
		C.data[fighter * 20 + (int)type] = (byte)((high << 4) | low);
	}

	[Fact]
	public void ResearchCountDataPriceAndCap()
	{
		// Fighter 0 (grade 1). HP rows pay M: only the high nibble adds UPValue 100.
		Researched(0, TableMgr.eRESEARCH_TYPE.HP, 3, 2);
		// The count adds both nibbles, 3 + 2 = 5, while the data uses only the high nibble, 3 ×
		// 100 = 300, and the airplane value is the base 1000 plus 300.
		Assert.Equal(5, TableMgr.GetResearchInstituteCount(0, TableMgr.eRESEARCH_TYPE.HP));
		Assert.Equal(300, TableMgr.GetResearchInstituteData(0, TableMgr.eRESEARCH_TYPE.HP));
		Assert.Equal(1300f, TableMgr.GetAirplaneData(0, TableMgr.eRESEARCH_TYPE.HP));
		Assert.Equal(new[] { 700, 0 }, TableMgr.GetResearchInstitutePrice(0, TableMgr.eRESEARCH_TYPE.HP, 0));
		Researched(0, TableMgr.eRESEARCH_TYPE.HP, 9, 0);
		Assert.Equal(new[] { 1000, 0 }, TableMgr.GetResearchInstitutePrice(0, TableMgr.eRESEARCH_TYPE.HP, 0));

		// Speed: M price without a cap, gold price capped at 30; base is TopSpeedUI.
		Researched(0, TableMgr.eRESEARCH_TYPE.SPEED, 15, 0);
		// At high nibble 15 the M price keeps rising to 1700 while the gold price is held at 30;
		// the speed result is the base 360 plus 180.
		Assert.Equal(new[] { 1700, 30 }, TableMgr.GetResearchInstitutePrice(0, TableMgr.eRESEARCH_TYPE.SPEED, 1));
		Assert.Equal(360f + 180f, TableMgr.GetAirplaneData(0, TableMgr.eRESEARCH_TYPE.SPEED));

		// Gold-first rows count the low nibble; reload time counts down by a tenth.
		Researched(0, TableMgr.eRESEARCH_TYPE.ROCKET_RADIUS, 7, 4);
		Assert.Equal(14f, TableMgr.GetAirplaneData(0, TableMgr.eRESEARCH_TYPE.ROCKET_RADIUS));
		Researched(0, TableMgr.eRESEARCH_TYPE.FIRE_RELOAD, 0, 2);
		Assert.Equal(29f, TableMgr.GetAirplaneData(0, TableMgr.eRESEARCH_TYPE.FIRE_RELOAD), 3);
		Assert.Equal(new[] { 15, 400 }, TableMgr.GetResearchInstitutePrice(0, TableMgr.eRESEARCH_TYPE.FIRE_RELOAD, 13));

		// Fighter 2 (grade 2) reads the grade-2 rows and caps.
		Researched(2, TableMgr.eRESEARCH_TYPE.HP, 1, 0);
		Assert.Equal(1600f, TableMgr.GetAirplaneData(2, TableMgr.eRESEARCH_TYPE.HP));
		Assert.Equal(new[] { 600, 0 }, TableMgr.GetResearchInstitutePrice(2, TableMgr.eRESEARCH_TYPE.HP, 14));

		Assert.Equal(2000, TableMgr.GetMaxData(0, TableMgr.eRESEARCH_TYPE.HP));
		Assert.Equal(480, TableMgr.GetMaxData(0, TableMgr.eRESEARCH_TYPE.SPEED));
		Assert.Equal(25, TableMgr.GetMaxData(0, TableMgr.eRESEARCH_TYPE.FIRE_RELOAD));
		Assert.Equal(552, TableMgr.GetMaxData(2, TableMgr.eRESEARCH_TYPE.SPEED));
		Assert.Equal(45, TableMgr.GetMaxData(2, TableMgr.eRESEARCH_TYPE.BOMB_RADIUS));

		// A grade without research rows logs an error and adds nothing to the base.
		short grade = TableMgr.fighter[3].Grade;
		try
		{
			TableMgr.fighter[3].Grade = 7;
			Researched(3, TableMgr.eRESEARCH_TYPE.HP, 2, 0);
			Assert.Equal(1000f, TableMgr.GetAirplaneData(3, TableMgr.eRESEARCH_TYPE.HP));
			// EngineHost.Logs keeps what was logged, so the error text itself can be checked.
			Assert.Contains(EngineHost.Logs, l => l.Contains("grade(7) is Empty"));
		}
		finally { TableMgr.fighter[3].Grade = grade; }
	}

	[Fact]
	public void ResetAndRepairPriceProbabilityAndValues()
	{
		Assert.Equal(0, TableMgr.GetInitializationPrice(0, 0));
		Assert.Equal(600, TableMgr.GetInitializationPrice(0, 3));
		Assert.Equal(2000, TableMgr.GetInitializationPrice(0, 15));
		Assert.Equal(28, TableMgr.GetInitializationPrice(3, 7));
		Assert.Equal(40, TableMgr.GetInitializationPrice(3, 12));

		// The counts are paired with the chances by index; count 16 returns -1, and at the same
		// count the down value below comes back null.
		float[] chance = { 50, 50, 40, 30, 20, 10, -1 };
		int[] counts = { 0, 3, 4, 9, 12, 15, 16 };
		for (int i = 0; i < counts.Length; ++i)
			Assert.Equal(chance[i], TableMgr.GetInitializationProbability(1, counts[i]), 3);

		TableMgr.GetInitializationDownValue(0, 5, out int[] down);
		Assert.Equal(new[] { 1, 2 }, down);
		TableMgr.GetInitializationDownValue(0, 14, out down);
		Assert.Equal(new[] { 3, 3 }, down);
		TableMgr.GetInitializationDownValue(0, 16, out down);
		Assert.Null(down);

		Assert.Equal(300, TableMgr.GetRepiarPrice(0, 0));
		Assert.Equal(900, TableMgr.GetRepiarPrice(0, 2));
		Assert.Equal(3000, TableMgr.GetRepiarPrice(0, 12));
		Assert.Equal(30, TableMgr.GetRepiarPrice(3, 4));
		Assert.Equal(50f, TableMgr.GetRepiarProbability(0), 3);
		Assert.Equal(100f, TableMgr.GetRepiarProbability(1), 3);
		TableMgr.GetRepiarUpValue(0, out int[] up);
		Assert.Equal(new[] { 1, 1 }, up);
		TableMgr.GetRepiarUpValue(3, out up);
		Assert.Equal(new[] { 1, 2 }, up);
	}

	[Fact]
	public void QuestLevelTargetAndReward()
	{
		// Quest 0: cap 5, target 3 doubling, rewards M 500, gold 10, M 1500, gold 20, M 2500, ...
		int[] levels = { 0, 1, 2, 5 };
		// The shown level is the stored level + 1, held at the cap; at stored level 5 it shows 5,
		// not 6.
		int[] shown = { 1, 2, 3, 5 };
		// The target doubles from 3 for each level, but level 5 gives 48, as level 4 would, so the
		// doubling stops at the cap.
		float[] target = { 3, 6, 12, 48 };
		int[] value = { 500, 10, 1500, 2500 };
		// Type 0 pays M and type 1 pays gold, matching the rewards listed above for levels 0 and
		// 1.
		int[] type = { 0, 1, 0, 0 };
		for (int i = 0; i < levels.Length; ++i)
		{
			C.questLV[0] = levels[i];
			Assert.Equal(shown[i], TableMgr.GetQuestLV(0));
			Assert.Equal(target[i], TableMgr.GetQuestMax(0), 3);
			Assert.Equal(value[i], TableMgr.GetRewardValue(0));
			Assert.Equal(type[i], TableMgr.GetRewardType(0));
		}
		// Quest 8 has its own cap of 3.
		C.questLV[8] = 3;
		Assert.Equal(3, TableMgr.GetQuestLV(8));
		Assert.Equal(4f, TableMgr.GetQuestMax(8), 3);
	}
}
