/*
 * Drives lobby components with EngineHost frames and SendMessage, the messages the UI sends, and
 * checks what they show and what they change on Constant.Instance. Each helper builds its objects
 * inactive with World.Inactive, wires their fields, then activates them, so start-up code finds
 * every field set. The constructor sets the shared statics: selected episode, difficulty, store
 * index, UI state, user group and language. xUnit runs it before every test, so a test can read
 * and change them freely. The progress tests call UpdateUser and UpdateItem directly and read the
 * daily and per-type quest counters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lobby's episodes, store, gold exchange, daily quests, quest progress and item tooltips.</summary>
public class LobbyTests
{
	/// <summary>
	/// Shorthand for Constant.Instance, through which every test reads and writes the player's
	/// data.
	/// </summary>
	static Constant Me { get { return Constant.Instance; } }

	/// <summary>
	/// xUnit creates a new LobbyTests for each test, so this runs before every test and gives the
	/// statics below known values.
	/// </summary>
	public LobbyTests()
	{
		World.Fresh();
		PrefsMgr._Language = PrefsMgr.Language.English;
		Me.userGroup = 1;
		EpisodeCtl.selectIdx = 0;
		DifficultyBtn.DifficultyLevel = 0;
		MainUIMgr.state = MainUIMgr.STATE.Main;
		StoreCtl.selectidx = 0;
		// Six daily-quest buckets, each on row 0; the quest tests index these buckets 0 to 5 and
		// change the row only where they say so.
		Me.dailyQuestNum = new int[6];
	}

	/// <summary>
	/// Builds an episode button inactive, wires its clear label, name, medal and lock, then
	/// activates it. epIndex picks the save byte it follows: button 0 reads saveData1[0] for group
	/// 1 and saveData2[0] for group 2, as the test below shows.
	/// </summary>
	static EpisodeOnClick EpisodeButton(int epIndex)
	{
		GameObject go = World.Inactive("Episode" + epIndex);
		var button = go.AddComponent<EpisodeOnClick>();
		button.epIndex = epIndex;
		button.LabelClear = World.Add<UILabel>(go, "Clear");
		button.LabelName = World.Add<UILabel>(go, "Name");
		button.medal_s = World.Add<UISprite>(go, "Medal");
		button.img_lock = World.Child(go, "Lock");
		go.SetActive(true);
		return button;
	}

	[Fact]
	public void EpisodeButtonFollowsItsSaveAndOpensTheMissionInfo()
	{
		EngineHost.LoadScene("MainUIScene");
		PrefsMgr._Language = PrefsMgr.Language.Spanish;
		EpisodeOnClick button = EpisodeButton(0);
		// One frame lets the button read its save and fill its labels.
		EngineHost.Frame();

		// A new player's first episode (state 4) is open without a medal.
		Assert.False(button.LabelClear.enabled);
		Assert.False(button.medal_s.enabled);
		Assert.False(button.img_lock.activeSelf);
		// The name follows the Spanish set just above, not the constructor's English.
		Assert.Equal("Episodio A1 ES", button.LabelName.text);

		// Save states 3, 2 and 1 give medals 01, 02 and 03; each frame re-reads the byte, so the
		// button follows the save without being rebuilt.
		foreach (var (state, sprite) in new[] { (3, "MD_img_medal01"), (2, "MD_img_medal02"), (1, "MD_img_medal03") })
		{
			Me.saveData1[0] = (byte)state;
			EngineHost.Frame();
			Assert.True(button.medal_s.enabled);
			Assert.Equal(sprite, button.medal_s.spriteName);
			Assert.False(button.img_lock.activeSelf);
		}

		// The other group reads its own saves and episodes.
		Me.userGroup = 2;
		Me.saveData2[0] = 2;
		EngineHost.Frame();
		Assert.Equal("MD_img_medal02", button.medal_s.spriteName);
		Assert.Equal("Episodio B1 ES", button.LabelName.text);

		// Values other than 0, so the asserts below show that the click resets both.
		DifficultyBtn.DifficultyLevel = 2;
		EpisodeCtl.selectIdx = 1;
		button.gameObject.SendMessage("OnClick");

		World.NoErrors();
		Assert.Equal(0, DifficultyBtn.DifficultyLevel);
		Assert.Equal(0, EpisodeCtl.selectIdx);
		// The click fills missionIdx for the chosen episode: rows 6 and 7, then -1.
		Assert.Equal(new[] { 6, 7, -1 }, EpisodeCtl.missionIdx.Take(3));
		Assert.Equal(MainUIMgr.STATE.MissionInfo, MainUIMgr.state);
		Assert.True(TagMgr.MainUIMgr._MissionInfo.activeSelf);
	}

	[Fact]
	public void LockedEpisodeShowsTheLockAndIgnoresTheClick()
	{
		EngineHost.LoadScene("MainUIScene");
		// For a new player episode 1 is locked, so its button shows the lock.
		EpisodeOnClick button = EpisodeButton(1);
		EngineHost.Frame();
		Assert.True(button.img_lock.activeSelf);

		// Values a click would overwrite, so the asserts below show that the click on a locked
		// episode changed nothing.
		DifficultyBtn.DifficultyLevel = 2;
		EpisodeCtl.selectIdx = 0;
		EpisodeCtl.missionIdx[0] = 4;
		button.gameObject.SendMessage("OnClick");

		World.NoErrors();
		Assert.Equal(2, DifficultyBtn.DifficultyLevel);
		Assert.Equal(0, EpisodeCtl.selectIdx);
		Assert.Equal(4, EpisodeCtl.missionIdx[0]);
		Assert.Equal(MainUIMgr.STATE.Main, MainUIMgr.state);
		Assert.False(TagMgr.MainUIMgr._MissionInfo.activeSelf);
	}

	// The store as its scene holds it: the list, its grid, one item a fighter, the selector and the preview.
	static StoreItem[] StoreList(int count)
	{
		// The Store and StorePivot objects are reached by the tests through TagMgr as the selector
		// and the preview.
		var store = new GameObject("Store").AddComponent<Store>();
		store._Selector = new GameObject("Selector").transform;
		var pivot = new GameObject("StorePivot").AddComponent<StorePivot>();
		pivot._Preview = new GameObject("Preview").transform;

		// The scroll stays inactive until every item has its texture, label and a
		// DynamicScrollItem told to send SetItem to it; activating it afterwards starts them all
		// together.
		GameObject scroll = World.Inactive("Scroll");
		scroll.AddComponent<DynamicScroll>();
		GameObject grid = World.Child(scroll, "Grid");
		var items = new StoreItem[count];
		for (int i = 0; i < count; ++i)
		{
			// The letter names only tell the children apart while building; the list renames them
			// by index, as the first assert of the next test checks.
			StoreItem item = World.Add<StoreItem>(grid, "Item" + (char)('A' + i));
			item._Texture = item.gameObject.AddComponent<UITexture>();
			item._Label = World.Add<UILabel>(item.gameObject, "Owned");
			var scrollItem = item.gameObject.AddComponent<DynamicScrollItem>();
			scrollItem._Obj = item.gameObject;
			scrollItem._Message = "SetItem";
			items[i] = item;
		}
		scroll.SetActive(true);
		// One frame runs the items' start-up, so each holds a fighter before the caller looks.
		EngineHost.Frame();
		return items;
	}

	[Fact]
	public void StoreListShowsTheGroupsFightersAndSelectsOnClick()
	{
		// Set before the list exists, to show the selector is placed from StoreCtl.selectidx when
		// the items are built.
		StoreCtl.selectidx = 1;
		StoreItem[] items = StoreList(3);
		Transform selector = TagMgr.Store._Selector;

		World.NoErrors();
		Assert.Equal(new[] { "0", "1", "2" }, items.Select(i => i.name));
		Assert.Equal(new[] { "Store_Fighter_00", "Store_Fighter_01", "Store_Fighter_02" }, items.Select(i => i._Texture.mainTexture.name));
		Assert.Equal("Owned EN", items[0]._Label.text);
		// Only fighter 0 is owned at start, so only its Owned label shows.
		Assert.Equal(new[] { true, false, false }, items.Select(i => i._Label.gameObject.activeSelf));
		Assert.True(selector.gameObject.activeSelf);
		Assert.Same(items[1].transform, selector.parent);

		Transform preview = TagMgr.StorePivot._Preview;
		// A turned preview shows that clicking a new fighter resets it to identity.
		preview.localRotation = Quaternion.Euler(0f, 90f, 0f);
		items[2].gameObject.SendMessage("OnClick");
		Assert.Equal(2, StoreCtl.selectidx);
		Assert.Same(items[2].transform, selector.parent);
		Assert.Equal(Vector3.zero, selector.localPosition);
		Assert.Equal(Quaternion.identity, preview.localRotation);

		// Clicking the selected fighter again keeps the preview as it is.
		preview.localRotation = Quaternion.Euler(0f, 90f, 0f);
		items[2].gameObject.SendMessage("OnClick");
		Assert.Equal(Quaternion.Euler(0f, 90f, 0f), preview.localRotation);

		// OnPress only sets and clears the shared StoreCtl.isPress flag.
		items[0].gameObject.SendMessage("OnPress", true);
		Assert.True(StoreCtl.isPress);
		items[0].gameObject.SendMessage("OnPress", false);
		Assert.False(StoreCtl.isPress);

		// The other group's list: fighters 8 (owned) and 9.
		Me.userGroup = 2;
		// Sending SetItem again makes the item re-read the group: slots 0 and 1 now hold fighters
		// 8 and 9, with idx 3 and 4.
		items[0].gameObject.SendMessage("SetItem");
		items[1].gameObject.SendMessage("SetItem");
		EngineHost.Frame();
		World.NoErrors();
		Assert.Equal(new[] { 3, 4 }, items.Take(2).Select(i => i.idx));
		Assert.Equal(new[] { "Store_Fighter_08", "Store_Fighter_09" }, items.Take(2).Select(i => i._Texture.mainTexture.name));
		Assert.Equal(new[] { true, false }, items.Take(2).Select(i => i._Label.gameObject.activeSelf));
	}

	[Fact]
	public void StoreItemOfAnUnknownGroupKeepsItsFighterAndIcon()
	{
		StoreItem[] items = StoreList(2);
		Assert.False(items[1]._Label.gameObject.activeSelf);

		// Group 0 matches neither group's list.
		Me.userGroup = 0;
		items[1].gameObject.SendMessage("SetItem");
		EngineHost.Frame();

		World.NoErrors();
		Assert.Equal("Store_Fighter_01", items[1]._Texture.mainTexture.name);
		// Still fighter 1, not owned (fighter 0 would show the label).
		Assert.False(items[1]._Label.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds a gold exchange button for row idx inactive, wires its three labels and runs one
	/// frame, so they are filled before the caller reads them.
	/// </summary>
	static GoldOnClick GoldButton(int idx)
	{
		GameObject go = World.Inactive("Gold" + idx);
		var button = go.AddComponent<GoldOnClick>();
		button.idx = idx;
		button.usd = World.Add<UILabel>(go, "M");
		button.g = World.Add<UILabel>(go, "Gold");
		button.bonus = World.Add<UILabel>(go, "Bonus");
		go.SetActive(true);
		EngineHost.Frame();
		return button;
	}

	[Fact]
	public void GoldExchangePaysGoldForMInTheLobbyAndInGame()
	{
		EngineHost.LoadScene("MainUIScene");
		GoldOnClick button = GoldButton(1);
		// Row 1 costs 50 gold and pays 5,500 M, shown with a thousands separator.
		Assert.Equal("50", button.g.text);
		Assert.Equal("5,500", button.usd.text);
		Assert.Equal("Bonus EN", button.bonus.text);

		button.gameObject.SendMessage("OnClick");
		World.NoErrors();
		Assert.Equal(1, StoreCtl.selectidx);
		// From the start values of 500 gold and 5000 M: 500 - 50 = 450 and 5000 + 5500 = 10500.
		// The click also sets StoreCtl.selectidx to the row.
		Assert.Equal(new[] { 450, 10500 }, new[] { Me.userGold.Self, Me.userM.Self });
		Assert.False(TagMgr.MainUIMgr._Popup.activeSelf);

		EngineHost.LoadScene("GameUIScene");
		button = GoldButton(2);
		button.gameObject.SendMessage("OnClick");
		World.NoErrors();
		// Row 2 in game: 450 - 100 = 350 gold and 10500 + 12000 = 22500 M, so the exchange works
		// without the lobby scene.
		Assert.Equal(new[] { 350, 22500 }, new[] { Me.userGold.Self, Me.userM.Self });

		// The reload shows that both values were saved, not only changed in memory.
		Constant saved = World.Reloaded();
		Assert.Equal(new[] { 350, 22500 }, new[] { saved.userGold.Self, saved.userM.Self });
	}

	[Fact]
	public void GoldExchangeWithTooLittleGoldChangesNothing()
	{
		EngineHost.LoadScene("MainUIScene");
		MainUIMgr lobby = TagMgr.MainUIMgr;
		// 99 is below row 2's price of 100 gold.
		Me.userGold.Self = 99;
		GoldOnClick button = GoldButton(2);

		button.gameObject.SendMessage("OnClick");
		Assert.True(lobby._Popup.activeSelf);
		Assert.Equal("Not enough Gold. EN", lobby._PopupLabel.text);

		// In game there is no popup; the lobby's is not touched.
		lobby._Popup.SetActive(false);
		// Cleared, so any write from the in-game click would show in the assert below.
		lobby._PopupLabel.text = "";
		EngineHost.LoadScene("GameUIScene");
		button = GoldButton(2);
		button.gameObject.SendMessage("OnClick");

		World.NoErrors();
		Assert.Equal("", lobby._PopupLabel.text);
		// Gold stays at 99 and M at the 5000 it starts with.
		Assert.Equal(new[] { 99, 5000 }, new[] { Me.userGold.Self, Me.userM.Self });
	}

	/// <summary>
	/// Builds the quest list with six items, each with five labels, two reward sprites, a bar and a
	/// reward button, activates it, then calls Click_DailyQuest so each item is filled from
	/// dailyQuestNum and dailyQuestNow. Set those counters before calling it, or call
	/// Click_DailyQuest again after changing them.
	/// </summary>
	static DailyQuestItem[] DailyList()
	{
		EngineHost.LoadScene("MainUIScene");
		GameObject list = World.Inactive("Quest");
		var quest = list.AddComponent<Quest>();
		quest._DailyQuestItem = new DailyQuestItem[6];
		for (int i = 0; i < 6; ++i)
		{
			DailyQuestItem item = World.Add<DailyQuestItem>(list, "Daily" + i);
			// Labels 0 to 4 are read by the tests as title, description, progress, first reward
			// amount and second reward amount.
			item._Label = Enumerable.Range(0, 5).Select(n => World.Add<UILabel>(item.gameObject, "Label" + n)).ToArray();
			item._SpriteItem = new[] { World.Add<UISprite>(item.gameObject, "Reward0"), World.Add<UISprite>(item.gameObject, "Reward1") };
			item._ProgressBar = World.Add<UIProgressBar>(item.gameObject, "Bar");
			item._ButtonReward = World.Child(item.gameObject, "RewardButton");
			quest._DailyQuestItem[i] = item;
		}
		list.SetActive(true);
		EngineHost.Frame();
		Quest.Instance.Click_DailyQuest();
		return quest._DailyQuestItem;
	}

	[Fact]
	public void DailyQuestsShowProgressAndGiveTheirRewards()
	{
		// Bucket 2 row 0: spend 1000 M for 500 M + 5 gold; bucket 4 row 0: claim 3 for 10 gold + a Medal.
		Me.dailyQuestNow[2] = 1000;
		Me.dailyQuestNow[4] = 2;
		DailyQuestItem[] items = DailyList();
		DailyQuestItem spend = items[2], claim = items[4];

		Assert.Equal("Big Spender EN", spend._Label[0].text);
		Assert.Equal("Spend 1000 M EN", spend._Label[1].text);
		Assert.Equal("Reward ready EN", spend._Label[2].text);
		Assert.Equal(new[] { "x 500", "x 5" }, spend._Label.Skip(3).Select(l => l.text));
		Assert.Equal(new[] { "Icon_Mmoney", "Icon_Gold" }, spend._SpriteItem.Select(s => s.spriteName));
		// A reached goal hides the bar and shows the reward button instead.
		Assert.False(spend._ProgressBar.gameObject.activeSelf);
		Assert.True(spend._ButtonReward.activeSelf);

		Assert.Equal("2 / 3", claim._Label[2].text);
		// 2 of 3 gives the bar 0.6667.
		Assert.Equal(2f / 3f, claim._ProgressBar.value, 4);
		Assert.True(claim._ProgressBar.gameObject.activeSelf);
		Assert.False(claim._ButtonReward.activeSelf);

		// Claiming pays 500 M and 5 gold (5500 M, 505 gold). It also counts as a claim for bucket
		// 4, so claim moves from 2 / 3 to ready in the same call.
		spend.Click_Reward();
		World.NoErrors();
		Assert.Equal(new[] { 5500, 505 }, new[] { Me.userM.Self, Me.userGold.Self });
		Assert.Equal(3, Me.dailyQuestNow[4]);
		Assert.Equal("Completed EN", spend._Label[2].text);
		Assert.False(spend._ButtonReward.activeSelf);
		Assert.Equal("Reward ready EN", claim._Label[2].text);
		Assert.True(claim._ButtonReward.activeSelf);
		Assert.True(TagMgr.MainUIMgr._Popup.activeSelf);
		Assert.Equal("Reward received. EN", TagMgr.MainUIMgr._PopupLabel.text);

		// The second claim pays 10 gold (505 to 515) and one of item 6, and counts toward bucket 4
		// again, which the reload sees as 4.
		claim.Click_Reward();
		World.NoErrors();
		Assert.Equal(515, Me.userGold.Self);
		Assert.Equal(1, Me.userItems[6]);
		Assert.Equal("Completed EN", claim._Label[2].text);

		Constant saved = World.Reloaded();
		// Only the two claimed buckets are marked cleared in the save.
		Assert.Equal(new[] { false, false, true, false, true, false }, saved.dailyQuestClear);
		Assert.Equal(4, saved.dailyQuestNow[4]);
		Assert.Equal(new[] { 5500, 515, 1 }, new[] { saved.userM.Self, saved.userGold.Self, saved.userItems[6] });
	}

	[Fact]
	public void DailyQuestWithoutSecondRewardHidesItAndGivesOnlyTheFirst()
	{
		// Bucket 0 row 0: clear 3 missions for 300 M, no second reward.
		Me.dailyQuestNow[0] = 1;
		DailyQuestItem item = DailyList()[0];

		Assert.Equal("1 / 3", item._Label[2].text);
		// An absent second reward shows an empty amount and the sprite name "null".
		Assert.Equal(new[] { "x 300", "" }, item._Label.Skip(3).Select(l => l.text));
		Assert.Equal(new[] { "Icon_Mmoney", "null" }, item._SpriteItem.Select(s => s.spriteName));

		Me.dailyQuestNow[0] = 3;
		// Click_DailyQuest refreshes the item, so it sees the new count of 3 before Click_Reward.
		Quest.Instance.Click_DailyQuest();
		item.Click_Reward();

		World.NoErrors();
		// Only 300 M is added: gold stays at 500 and no item is given.
		Assert.Equal(new[] { 5300, 500, 0 }, new[] { Me.userM.Self, Me.userGold.Self, Me.userItems.Sum() });
	}

	[Fact]
	public void ClaimedDailyQuestShowsCompletedWithoutTheButton()
	{
		// A count past the goal with the clear flag set.
		Me.dailyQuestNow[3] = 60;
		Me.dailyQuestClear[3] = true;
		DailyQuestItem item = DailyList()[3];

		Assert.Equal("Completed EN", item._Label[2].text);
		Assert.False(item._ButtonReward.activeSelf);
		Assert.False(item._ProgressBar.gameObject.activeSelf);
	}

	[Fact]
	public void SpendingAndEarningCountTowardTheQuests()
	{
		// Sets bucket 2 to the given row, zeroes its count, runs the change and checks the count.
		// The notes on each case give the quest type that row tracks.
		void Case(int row, System.Action act, int expected)
		{
			Me.dailyQuestNum[2] = row;
			Me.dailyQuestNow[2] = 0;
			act();
			Assert.Equal(expected, Me.dailyQuestNow[2]);
		}
		// BP is passed unchanged, so each case moves only M, gold or items.
		int bp = Me.userBP.Self;
		Case(0, () => Me.UpdateUser(bp, Me.userM.Self - 300, Me.userGold.Self), 300);	// type 6, spend M
		Case(1, () => Me.UpdateUser(bp, Me.userM.Self, Me.userGold.Self - 4), 4);		// type 7, spend gold
		Case(2, () => Me.UpdateUser(bp, Me.userM.Self + 700, Me.userGold.Self), 700);	// type 10, earn M
		Case(4, () => Me.UpdateUser(bp, Me.userM.Self, Me.userGold.Self + 6), 6);		// type 12, earn gold
		Case(3, () => Me.UpdateItem(3, Me.userItems[3] + 2), 2);						// type 11, get items
		// BP rises by 40 and is counted in bucket 3, whose row 0 the constructor set.
		Me.UpdateUser(bp + 40, Me.userM.Self, Me.userGold.Self);						// bucket 3, type 14, earn BP

		// questNow keeps totals by type, counted alongside the daily buckets: 300 M spent, 4 gold
		// spent, 2 items got.
		Assert.Equal(new[] { 300, 4, 2 }, new[] { Me.questNow[6], Me.questNow[7], Me.questNow[11] });
		Assert.Equal(40, Me.dailyQuestNow[3]);
		// 5000 - 300 + 700 = 5400 M and 500 - 4 + 6 = 502 gold.
		Assert.Equal(new[] { bp + 40, 5400, 502, 2 }, new[] { Me.userBP.Self, Me.userM.Self, Me.userGold.Self, Me.userItems[3] });
	}

	[Fact]
	public void ProgressCountsOnlyTheDirectionAndTypeOfTheQuest()
	{
		int bp = Me.userBP.Self;
		Me.dailyQuestNum[2] = 0;	// type 6, spend M
		// M rises and gold falls: the spend-M row counts nothing, while type 7 still counts the 3
		// gold spent.
		Me.UpdateUser(bp, Me.userM.Self + 100, Me.userGold.Self - 3);
		Assert.Equal(0, Me.dailyQuestNow[2]);
		Assert.Equal(3, Me.questNow[7]);

		Me.dailyQuestNum[2] = 2;	// type 10, earn M
		// M falls by 50 against an earn-M row: no daily progress, while type 6 counts the 50
		// spent.
		Me.UpdateUser(bp, Me.userM.Self - 50, Me.userGold.Self);
		Assert.Equal(0, Me.dailyQuestNow[2]);
		Assert.Equal(50, Me.questNow[6]);

		Me.dailyQuestNum[2] = 3;	// type 11, get items
		Me.userItems[3] = 5;
		// UpdateItem takes the new count, not a change: 5 to 2 is a loss, so nothing counts as
		// got.
		Me.UpdateItem(3, 2);
		Assert.Equal(0, Me.dailyQuestNow[2]);
		Assert.Equal(0, Me.questNow[11]);
		Assert.Equal(2, Me.userItems[3]);

		// Bucket 3 is still on its earn-BP row; a fall of 10 counts nothing.
		Me.UpdateUser(bp - 10, Me.userM.Self, Me.userGold.Self);	// losing BP
		Assert.Equal(0, Me.dailyQuestNow[3]);
		Assert.Equal(bp - 10, Me.userBP.Self);
	}

	[Fact]
	public void ItemPressShowsItsTooltipAndReleaseHidesIt()
	{
		PrefsMgr._Language = PrefsMgr.Language.Spanish;
		// The popup's UIPanel stays disabled until an item is pressed. The item with itemIdx 3
		// fills the popup's name and description in the current language.
		GameObject popupObject = World.Inactive("ItemPopup");
		var popup = popupObject.AddComponent<Item_Popup>();
		UIPanel panel = popupObject.AddComponent<UIPanel>();
		popup.itemName = World.Add<UILabel>(popupObject, "Name");
		popup.itemDesc = World.Add<UILabel>(popupObject, "Desc");
		popupObject.SetActive(true);
		GameObject itemObject = World.Inactive("Item");
		itemObject.AddComponent<Item>().itemIdx = 3;
		itemObject.SetActive(true);
		EngineHost.Frame();
		Assert.False(panel.enabled);

		itemObject.SendMessage("OnPress", true);
		Assert.True(panel.enabled);
		Assert.Equal("Kit de reparacion ES", popup.itemName.text);
		Assert.Equal("Restores 30% HP ES", popup.itemDesc.text);

		itemObject.SendMessage("OnPress", false);
		World.NoErrors();
		Assert.False(panel.enabled);
	}
}
