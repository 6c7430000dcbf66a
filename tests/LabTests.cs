/*
 * Exercises the lab screen through xUnit against the shared Constant singleton and the TableMgr
 * tables. Each test starts from World.Fresh with Hawk owned, 5,000 M and 500 Gold, and presets
 * research bytes and counts through Nibbles and Count. It then calls Build, which assembles the
 * lobby popup, the lab with its grids and popups, and the tab menu in code through Fill, Node and
 * Many. The tests click through SendMessage or the UI methods, then read labels, button states,
 * balances and stored nibbles, and World.Reloaded shows what was saved. Tests that edit static
 * link tables restore them in finally.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The lab's research, unlock, reset and repair of the fighter picked in MainPivot.</summary>
public class LabTests
{
	const int Hawk = 1;		// grade 1, bought but locked, M 3,000 to unlock, MaxResearch 10
	static Constant Me { get { return Constant.Instance; } }

	MainUIMgr ui;
	Lab lab;
	ScrollMenu menu;

	/// <summary>
	/// xUnit makes a new LabTests for every test, so this reset runs before each one. The invariant
	/// culture fixes number formats such as "2,000" and "30.0" whatever machine the tests run on.
	/// </summary>
	public LabTests()
	{
		World.Fresh();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PrefsMgr._Language = PrefsMgr.Language.English;
		MainPivot.selectIdx = Hawk;
		Me.userGroup = 1;
		Me.UdateUserAir(Hawk, true);
		Me.userM.Self = 5000;
		Me.userGold.Self = 500;
	}

	/// <summary>Gives each label, sprite and button field of c a child holding one, as the scene does.</summary>
	static T Fill<T>(T c) where T : Component
	{
		// Only public fields of the static type T are seen. Each label, sprite or button field
		// gets a new child named after the field, so a field that is already set is replaced.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			GameObject go = c.gameObject;
			Component made = f.FieldType == typeof(UILabel) ? World.Add<UILabel>(go, f.Name)
				: f.FieldType == typeof(UISprite) ? World.Add<UISprite>(go, f.Name)
				: f.FieldType == typeof(UIButton) ? World.Add<UIButton>(go, f.Name) : (Component)null;
			if (made != null) f.SetValue(c, made);
		}
		return c;
	}

	static GameObject Node(GameObject parent, string name, bool active = true)
	{
		GameObject go = World.Child(parent, name);
		go.SetActive(active);
		return go;
	}

	static T[] Many<T>(GameObject parent, int n) where T : Component
	{
		var list = new T[n];
		for (int i = 0; i < n; ++i) list[i] = World.Add<T>(parent, typeof(T).Name + i);
		return list;
	}

	/// <summary>The lobby's popup, the lab with its panels, grids and popups, and its tab menu.</summary>
	void Build()
	{
		// Registered before the grids load it, so each grid's item template is a LabItem whose
		// LabOnClick has its labels, sprites and buttons filled.
		EngineHost.RegisterPrefab("UI/LabItem", () => Fill(new GameObject("LabItem").AddComponent<LabOnClick>()).gameObject);
		GameObject root = World.Inactive("UI Root");
		ui = Fill(World.Add<MainUIMgr>(root, "MainUIMgr"));
		(ui._Popup = ui._PopupLabel.gameObject).SetActive(false);
		ui._MissionInfo = Node(ui.gameObject, "MissionInfo", false);

		lab = Fill(World.Add<Lab>(root, "Lab"));
		GameObject g = lab.gameObject;
		lab.TabLabel = Many<UILabel>(g, 5);
		lab.stars = Many<UISprite>(g, 5);
		lab.statistic = Fill(World.Add<FighterStatistic>(g, "Statistic"));
		lab.statistic.label = Many<UILabel>(lab.statistic.gameObject, 5);
		lab.weaponInfo = World.Add<LabWeaponInfo>(g, "WeaponInfo");
		lab.weaponInfo.labels = Many<UILabel>(lab.weaponInfo.gameObject, 12);
		(lab.labPopup = World.Add<LabPopup>(g, "LabPopup")).gameObject.SetActive(false);
		lab.grids = new LabGrid[5];
		// Grid t serves tab t, and the menu's _List[i] below points at the same grid objects, so
		// clicking a tab shows and hides these grids.
		for (short t = 0; t < 5; ++t)
		{
			LabGrid grid = lab.grids[t] = World.Add<LabGrid>(g, "Grid" + t);
			grid.tabIndex = t;
			grid.grid = grid.gameObject.AddComponent<UIGrid>();
			grid.item = (GameObject)Resources.Load("UI/LabItem");
		}
		lab.autoCannonInfo = Node(g, "AutoCannonInfo");
		lab.unlock01 = Node(g, "Unlock01"); lab.unlock02 = Node(g, "Unlock02");
		lab.unlockItem = Many<UISprite>(lab.unlock02, 2);
		lab.unlockValue = Many<UILabel>(lab.unlock02, 2);
		(lab.choicePopup = Fill(World.Add<LabChoicePopup>(g, "ChoicePopup"))).gameObject.SetActive(false);
		lab._Selector = Node(g, "Selector").transform;

		menu = World.Add<ScrollMenu>(g, "ScrollMenu");
		// _Color[0] marks the open tab's button and _Color[1] the others, as the tab test checks
		// on button 0.
		menu._Color = new[] { new Color(1f, 0.8f, 0.2f), new Color(0.4f, 0.4f, 0.4f) };
		menu._Button = Many<UIButton>(menu.gameObject, 5);
		menu._Triangle = new TweenRotation[5]; menu._Info = new TweenScale[5]; menu._List = new GameObject[5];
		for (int i = 0; i < 5; ++i)
		{
			menu._Triangle[i] = menu._Button[i].gameObject.AddComponent<TweenRotation>();
			menu._Triangle[i].to = new Vector3(0f, 0f, 90f);
			menu._Info[i] = World.Add<TweenScale>(menu._Button[i].gameObject, "Info");
			menu._Info[i].from = new Vector3(1f, 0f, 1f);
			menu._List[i] = lab.grids[i].gameObject;
		}

		// Wiring happens under an inactive root, and the root is turned on only here, so nothing
		// under it is activated while its fields are still unset. Two frames then pass before any
		// test looks.
		root.SetActive(true);
		EngineHost.Frames(2);
	}

	/// <summary>
	/// Passing true includes inactive cells, so index i counts hidden rows too and a test can
	/// assert that a cell is hidden.
	/// </summary>
	LabOnClick Cell(int tab, int i) { return lab.grids[tab].GetComponentsInChildren<LabOnClick>(true)[i]; }

	/// <summary>
	/// Null while the popup is hidden, which lets a test assert that no message was shown at all.
	/// </summary>
	string Popup() { return ui._Popup.activeSelf ? ui._PopupLabel.text : null; }

	static void Nibbles(int fighter, int slot, int high, int low)
	{
		// Both values must lie in 0 to 15. For example, Nibbles(Hawk, 0, 12, 0) stores 12 << 4 | 0
		// = 0xC0 in Hawk's slot 0.
		Me.data[fighter * Constant.MAX_LAB_TYPE + slot] = (byte)(high << 4 | low);
	}

	static void Count(int fighter, int n)
	{
		// The research count is kept as one character per fighter in userUp, offset from
		// startIndex, so Count(Hawk, 3) puts startIndex + 3 at index 1.
		char[] up = Me.userUp.ToCharArray();
		up[fighter] = (char)(Me.startIndex + n);
		Me.userUp = new string(up);
	}


	[Fact]
	public void OpeningTheLabShowsTheFightersStatsCellsUnlockPriceAndBuyButton()
	{
		// 3 Gold is under the speed cell's price of 15, which is why that price shows in red as
		// 3/15.
		Me.userGold.Self = 3;
		Nibbles(Hawk, 0, 12, 0);	// HP +1,200, over its cap
		Nibbles(Hawk, 1, 2, 0);		// speed +24
		Nibbles(Hawk, 2, 10, 0);	// bullet load at its cap
		Count(Hawk, 3);
		Me.SetMaxResearchCnt(Hawk, 8);
		Build();

		Assert.Equal("Lab EN", lab.Title.text);
		Assert.Equal("Auto Cannon EN", lab.TabLabel[4].text);
		Assert.Equal("Hawk", lab.PlaneName.text);
		Assert.Equal(new Color(1f, 221f / 255f, 87f / 255f), lab.stars[0].color);

		FighterStatistic stat = lab.statistic;
		Assert.Equal("[8C8AF1FF]2,000[-][AFFF77FF](+1200)[-][8C8AF1FF] / 2,000[-]", stat.hp.text);
		Assert.Equal("[8C8AF1FF]384Km[-][AFFF77FF](+24)[-][8C8AF1FF] / 480Km[-]", stat.maxSpeed.text);
		// The red -2 matches MaxResearch 10 less the cap of 8, just as the reset test shows -3 for
		// a cap of 7.
		Assert.Equal("3 / 8[FF0000FF](-2)[-]", stat.research.text);
		Assert.True(stat.btnFix.isEnabled);
		Assert.Equal("Repair EN", stat.fix.text);
		Assert.Equal("[8C8AF1FF]30.0[-][8C8AF1FF] / 25.0[-]", lab.weaponInfo.labels[11].text);

		Assert.True(lab.unlock02.activeSelf);
		Assert.False(lab.unlock01.activeSelf);
		Assert.Equal("3,000", lab.unlockValue[1].text);

		// These counts include hidden cells.
		int[] counts = { 2, 2, 3, 3, 4 };
		for (int t = 0; t < 5; ++t)
			Assert.Equal(counts[t], lab.grids[t].GetComponentsInChildren<LabOnClick>(true).Length);
		LabOnClick hp = Cell(0, 0), speed = Cell(0, 1), bullets = Cell(1, 0), rate = Cell(4, 2);
		Assert.Equal("HP EN", hp.labelName.text);
		Assert.Equal("-", hp.labelType1.text);
		Assert.False(hp.labelType2.gameObject.activeSelf);
		Assert.Equal("400", speed.labelType1.text);
		Assert.Equal("Icon_Gold", speed.iconType2.spriteName);
		Assert.Equal("[FF0000FF]3/15[-]", speed.labelType2.text);
		Assert.Equal("-", bullets.labelType1.text);
		Assert.Equal("[FF0000FF]3/5[-]", rate.labelType1.text);
		Assert.False(rate.iconType2.gameObject.activeSelf);

		// No cell has been clicked, so the HP cell is selected. HP is over its cap, hence Max and
		// a disabled button.
		Assert.Equal(0, lab._SelItem);
		Assert.Equal("Max EN", lab._BuyButton.text);
		Assert.Equal(UIButtonColor.State.Disabled, lab.button.state);
		World.NoErrors();
	}

	[Fact]
	public void TabsCloseTheOldListOpenTheNewAndShowTheInnerUnlockOnlyOnTab4()
	{
		Build();
		Assert.Equal(menu._Color[0], menu._Button[0].defaultColor);

		// Tab 4 recolours the old button and collapses its info to Info's from scale (1, 0, 1). It
		// hides grid 0, shows grid 4, and only on this tab is unlock01 visible.
		menu.Click_Button4();
		Assert.Equal(menu._Color[1], menu._Button[0].defaultColor);
		Assert.Equal(new Vector3(1f, 0f, 1f), menu._Info[0].transform.localScale);
		Assert.False(menu._List[0].activeSelf);
		Assert.True(menu._List[4].activeSelf);
		Assert.Equal(4, lab._Selected);
		Assert.True(lab.unlock01.activeSelf);

		menu.Click_Button1();
		Assert.False(menu._List[4].activeSelf);
		Assert.True(menu._List[1].activeSelf);
		Assert.Equal(1, lab._Selected);
		Assert.False(lab.unlock01.activeSelf);
		Assert.True(lab.unlock02.activeSelf);
		World.NoErrors();
	}

	[Fact]
	public void ResearchPaysRaisesTheStatRefreshesTheScreenAndIsSaved()
	{
		Nibbles(Hawk, 1, 2, 0);
		Count(Hawk, 3);
		Me.SetMaxResearchCnt(Hawk, 8);
		Build();
		// Sending OnClick, as a real click would, selects the speed cell, so the Research calls
		// below act on speed.
		Cell(0, 1).gameObject.SendMessage("OnClick");

		Me.userGold.Self = 10;		// short of 15: nothing changes
		lab.Research();
		Assert.Equal(5000, Me.userM.Self);
		Assert.Equal(3, Me.GetResearchCnt(Hawk));

		Me.userGold.Self = 500;
		lab.Research();
		// Step 2 to 3 costs 400 M and 15 Gold. Each step adds 12 km, so 360 + 36 = 396, and the
		// next step is quoted at 500 M and 20 Gold.
		Assert.Equal(4600, Me.userM.Self);
		Assert.Equal(485, Me.userGold.Self);
		Assert.Equal(3, Nibble.GetHigh(Me.data[Hawk * 20 + 1]));
		Assert.Equal(4, Me.GetResearchCnt(Hawk));
		Assert.Equal("[8C8AF1FF]396Km[-][AFFF77FF](+36)[-][8C8AF1FF] / 480Km[-]", lab.statistic.maxSpeed.text);
		Assert.Equal("4 / 8[FF0000FF](-2)[-]", lab.statistic.research.text);
		Assert.Equal("500", Cell(0, 1).labelType1.text);
		Assert.Equal("[FFFFFFFF]485/20[-]", Cell(0, 1).labelType2.text);
		Assert.Equal(UIButtonColor.State.Normal, lab.button.state);

		// With the count at the cap of 8, the next Research is refused with a popup and charges
		// nothing.
		Count(Hawk, 8);
		lab.Research();
		Assert.Equal("Research cap reached. EN", Popup());
		Assert.Equal(4600, Me.userM.Self);
		World.NoErrors();

		// World.Reloaded gives a Constant read back from what was saved, so these asserts show
		// that the paid research was persisted.
		Constant saved = World.Reloaded();
		Assert.Equal(4600, saved.userM.Self);
		Assert.Equal(3, Nibble.GetHigh(saved.data[Hawk * 20 + 1]));
		Assert.Equal(4, saved.GetResearchCnt(Hawk));
	}

	void Reopen(int fighter)
	{
		lab.gameObject.SetActive(false);
		MainPivot.selectIdx = fighter;
		lab.gameObject.SetActive(true);
	}

	[Fact]
	public void ReopeningForAGradeWithFewerOrMoreRowsShowsItsOwnCellsAndPrices()
	{
		// These lists are static tables shared by every test. The copies in rows let the finally
		// block restore them whatever the asserts do.
		List<short> tab0 = TableMgr.researchTabGradeLink[0][2], tab1 = TableMgr.researchTabGradeLink[1][2];
		var rows = new[] { new List<short>(tab0), new List<short>(tab1) };
		try
		{
			tab0.Remove(14);		// Eagle's grade: two-price row 15 alone, where Hawk's cell 0 has one price
			tab1.Add(17);			// and three rows on tab 1, where Hawk has two
			Build();
			Assert.False(Cell(0, 0).labelType2.gameObject.activeSelf);
			// Cell(1, 2) already exists, hidden, while Hawk is shown, so the tab-1 grid holds a
			// third cell before the reopen.
			Assert.False(Cell(1, 2).gameObject.activeSelf);

			Reopen(2);
			Assert.True(Cell(0, 0).iconType2.gameObject.activeSelf && Cell(0, 0).labelType2.gameObject.activeSelf);
			Assert.False(Cell(0, 1).gameObject.activeSelf);
			Assert.True(Cell(1, 2).gameObject.activeSelf);
			Assert.Equal("Power EN", Cell(1, 2).labelName.text);
			Reopen(Hawk);
			Assert.True(Cell(0, 1).gameObject.activeSelf);
			// Back on Hawk, the extra tab-1 row hides again and the second tab-0 cell returns.
			Assert.False(Cell(1, 2).gameObject.activeSelf);
			World.NoErrors();
		}
		finally
		{
			tab0.Clear(); tab0.AddRange(rows[0]);
			tab1.Clear(); tab1.AddRange(rows[1]);
		}
	}

	[Fact]
	public void UnlockChecksTheBalanceAsksByNameThenPaysAndUnlocks()
	{
		Me.UdateUserAir(2, true);
		Me.UdateUserAir(9, true);
		Me.userM.Self = 1000;
		Me.userGold.Self = 50;
		Me.userItems[6] = 2;
		Build();

		// Hawk needs 3,000 M against 1,000 on hand, and fighter 2's unlock fails on Gold with 50.
		// Fighter 9 needs item 6: with two of them the click shows nothing, while three bring the
		// confirm question and Unlock uses all three.
		lab.ClickUnlock();
		Assert.Equal("Not enough M. EN", Popup());
		// Hiding the popup between attempts keeps an earlier message from being read as the next
		// one.
		ui._Popup.SetActive(false);
		Reopen(2);
		lab.ClickUnlock();
		Assert.Equal("Not enough Gold. EN", Popup());
		ui._Popup.SetActive(false);
		Reopen(9);
		lab.ClickUnlock();
		Assert.Null(Popup());

		Me.userItems[6] = 3;
		lab.ClickUnlock();
		Assert.Equal("Unlock Cobra? EN", Popup());
		lab.Unlock();
		Assert.Equal(0, Me.userItems[6]);

		Me.userM.Self = 5000;
		Reopen(Hawk);
		lab.ClickUnlock();
		Assert.Equal("Unlock Hawk? EN", Popup());
		lab.Unlock();
		// 5,000 less the 3,000 price leaves 2,000. The unlock02 panel goes away, and the reload
		// shows Hawk's flag saved as '1'.
		Assert.Equal(2000, Me.userM.Self);
		Assert.True(Me.IsUnlocked(Hawk));
		Assert.False(lab.unlock02.activeSelf);
		World.NoErrors();
		Assert.Equal('1', World.Reloaded().userAirplaneIdx[Hawk]);
	}

	[Fact]
	public void ResetShowsBothPricesChecksTheBalancePaysLowersTheCapAndClearsResearch()
	{
		Nibbles(Hawk, 0, 2, 0);
		Nibbles(Hawk, 1, 1, 0);
		Count(Hawk, 3);
		Me.SetMaxResearchCnt(Hawk, 8);
		Me.userM.Self = 500;
		Me.userGold.Self = 5;
		Build();

		// With 500 M against the 600 price the M button is off. Both clicks below only show a
		// balance popup and leave the count at 3.
		lab.ShowInitialization();
		LabChoicePopup c = lab.choicePopup;
		Assert.Equal("Reset EN", c.title.text);
		Assert.Equal("600", c.missionItemValue.text);
		Assert.Equal("6", c.goldItemValue.text);
		Assert.Equal("Cap drop chance 100% EN", c.missionItemInfo.text);
		Assert.Equal("Cap drop chance 50% EN", c.goldItemInfo.text);
		Assert.False(c.btnMissionItem.enabled);

		c.ClickMissionItem();
		Assert.Equal("Not enough M. EN", Popup());
		c.ClickGoldItem();
		Assert.Equal("Not enough Gold. EN", Popup());
		Assert.Equal(3, Me.GetResearchCnt(Hawk));

		Me.userM.Self = 5000;
		c.ClickMissionItem();
		// 5,000 - 600 = 4,400. Slot 0 and the count go to zero, and the reset button turns off
		// with nothing left to reset.
		Assert.Equal(4400, Me.userM.Self);
		Assert.Equal(7, Me.GetMaxResearchCnt(Hawk));		// [0:3] drops it by [1:1]
		Assert.Equal(0, Me.GetResearchCnt(Hawk));
		Assert.Equal(0, Me.data[Hawk * 20 + 0]);
		Assert.Equal("0 / 7[FF0000FF](-3)[-]", lab.statistic.research.text);
		Assert.False(lab.statistic.btnReset.isEnabled);
		World.NoErrors();
	}

	[Fact]
	public void RepairShowsBothPricesChecksTheBalancePaysAndRaisesTheCapUpToMaxResearch()
	{
		Count(Hawk, 3);
		Me.SetMaxResearchCnt(Hawk, 8);
		Me.userM.Self = 1000;
		Me.userGold.Self = 10;
		Build();

		// 10 Gold against the 12 price turns the gold button off, and 1,000 M is short of 1,200.
		lab.ShowRepair();
		LabChoicePopup c = lab.choicePopup;
		Assert.Equal("Repair Research Cap EN", c.title.text);
		Assert.Equal("Repair with Gold A EN", c.goldItemTitle.text);
		Assert.Equal("1,200", c.missionItemValue.text);
		Assert.Equal("12", c.goldItemValue.text);
		Assert.Equal("Repair chance 100% EN", c.goldItemInfo.text);
		Assert.False(c.btnGoldItem.isEnabled);

		c.ClickMissionItem();
		Assert.Equal("Not enough M. EN", Popup());
		c.ClickGoldItem();
		Assert.Equal("Not enough Gold. EN", Popup());
		Assert.Equal(8, Me.GetMaxResearchCnt(Hawk));

		Me.userGold.Self = 500;
		c.ClickGoldItem();
		Assert.Equal(488, Me.userGold.Self);
		Assert.InRange(Me.GetMaxResearchCnt(Hawk), 9, 10);		// [1:2], always
		// From a cap of 9, two clicks must end exactly at 10. A repair therefore never lifts the
		// cap past MaxResearch, and the repair button turns off there.
		Me.SetMaxResearchCnt(Hawk, 9);
		c.ClickGoldItem();
		c.ClickGoldItem();
		Assert.Equal(10, Me.GetMaxResearchCnt(Hawk));
		Assert.False(lab.statistic.btnFix.isEnabled);
		World.NoErrors();
	}

	[Fact]
	public void ResearchCountersKeepNibbleSumAndCapRulesAndWriteBackClampedValues()
	{
		// The second argument picks the nibble and the third the slot. Nibbles 0 and 1 on slot 3
		// give 0x11 and a count of 2, while nibble 2 is refused.
		Assert.True(Me.UpdateUpInfo(Hawk, 0, 3));
		Assert.True(Me.UpdateUpInfo(Hawk, 1, 3));
		Assert.Equal(0x11, Me.data[Hawk * 20 + 3]);
		Assert.Equal(2, Me.GetResearchCnt(Hawk));
		Assert.False(Me.UpdateUpInfo(Hawk, 2, 3));
		Nibbles(Hawk, 4, 7, 8);
		Assert.False(Me.UpdateUpInfo(Hawk, 0, 4));		// 15 steps in one slot
		Me.SetMaxResearchCnt(Hawk, 1);
		Assert.False(Me.UpdateUpInfo(Hawk, 0, 5));		// count 2 over cap 1
		Me.SetMaxResearchCnt(Hawk, 2);
		Assert.False(Me.UpdateUpInfo(Hawk, 0, 5));		// count 2 at cap 2
		Assert.Equal(2, Me.GetResearchCnt(Hawk));

		// ResetUpInfo clears bytes 0 to 13 and leaves bytes 14 to 20 as written.
		for (int i = 0; i < 21; ++i) Me.data[Hawk * 20 + i] = 0x11;
		Me.ResetUpInfo(Hawk);
		for (int i = 0; i < 14; ++i) Assert.Equal(0, Me.data[Hawk * 20 + i]);
		for (int i = 14; i < 21; ++i) Assert.Equal(0x11, Me.data[Hawk * 20 + i]);
		Assert.Equal(0, Me.GetResearchCnt(Hawk));

		Count(Hawk, 13);						// over MaxResearch 10; slots hold 12
		Assert.Equal(10, Me.GetResearchCnt(Hawk));
		// The clamped count is written back into userUp, so reading it changes the stored state.
		Assert.Equal((char)(Me.startIndex + 10), Me.userUp[Hawk]);
		for (int i = 16; i < 20; ++i) Me.data[Hawk * 20 + i] = 0;
		Count(Hawk, 11);						// slots now hold 4
		Assert.Equal(4, Me.GetResearchCnt(Hawk));
		Assert.Equal((char)(Me.startIndex + 4), Me.userUp[Hawk]);

		Assert.Equal(12, Me.GetMaxResearchCnt(2));		// unset: Eagle's MaxResearch
		Assert.Equal((char)(Me.startIndex + 12), Me.userMaxUp[2]);
		// The cap is clamped the same way: 14 becomes Hawk's MaxResearch of 10.
		Me.SetMaxResearchCnt(Hawk, 14);
		Assert.Equal(10, Me.GetMaxResearchCnt(Hawk));
		Assert.Equal((char)(Me.startIndex + 10), Me.userMaxUp[Hawk]);
	}

	[Fact]
	public void PricesGrowPerResearchStepUpToTheirLimits()
	{
		Nibbles(Hawk, 0, 12, 0);
		Nibbles(Hawk, 1, 12, 0);
		// Speed at step 12 costs 1,400 M, following the 100 per step seen from 400 at step 2 to
		// 500 at step 3. Its Gold price, 5 at step 0 and 20 at step 3, stops at 30, and HP has no
		// Gold price.
		Assert.Equal(new[] { 1400, 30 }, TableMgr.GetResearchInstitutePrice(Hawk, TableMgr.eRESEARCH_TYPE.SPEED, 1));
		Assert.Equal(new[] { 1000, 0 }, TableMgr.GetResearchInstitutePrice(Hawk, TableMgr.eRESEARCH_TYPE.HP, 0));
		Assert.Equal(2000, TableMgr.GetInitializationPrice(0, 12));
		Assert.Equal(20, TableMgr.GetInitializationPrice(1, 12));
		Assert.Equal(3000, TableMgr.GetRepiarPrice(0, 12));
	}

	[Fact]
	public void PickingACellMovesTheSelectorAndChecksTheButtonWhichMaxesAtFifteenStepsOrCapReversedForReload()
	{
		Me.userGold.Self = 3;
		Build();
		LabOnClick speed = Cell(0, 1), reload = Cell(4, 3);
		speed.gameObject.SendMessage("OnClick");
		Assert.Equal(1, lab._SelItem);
		Assert.Same(speed.transform, lab._Selector.parent);
		Assert.Equal(Vector3.zero, lab._Selector.localPosition);
		Assert.Equal("Research EN", lab._BuyButton.text);
		Assert.Equal(UIButtonColor.State.Disabled, lab.button.state);	// 3 gold of 5

		Me.userGold.Self = 500;
		// Clicking another cell moves the selector under it, and with 500 Gold the reload step is
		// affordable.
		reload.gameObject.SendMessage("OnClick");
		Assert.Same(reload.transform, lab._Selector.parent);
		Assert.Equal(UIButtonColor.State.Normal, lab.button.state);

		Nibbles(Hawk, 13, 0, 10);				// reload 30 - 5 = 25, its cap
		// Reload counts down, so reaching 25 is reaching its cap. UpdateData then shows '-' in
		// both price labels, and the button reads Max.
		lab.UpdateData();
		Assert.Equal("-", reload.labelType1.text);
		Assert.Equal("-", reload.labelType2.text);
		Assert.Equal("Max EN", lab._BuyButton.text);
		Assert.Equal(UIButtonColor.State.Disabled, lab.button.state);

		Nibbles(Hawk, 1, 0, 15);				// 15 steps that add no speed
		speed.gameObject.SendMessage("OnClick");
		// Only the high nibble adds speed, so 360 stays put. Even so, 15 steps in the slot already
		// make the button read Max, and UpdateData shows '-'.
		Assert.Equal("[8C8AF1FF]360Km[-][AFFF77FF](+0)[-][8C8AF1FF] / 480Km[-]", lab.statistic.maxSpeed.text);
		Assert.Equal("Max EN", lab._BuyButton.text);
		lab.UpdateData();
		Assert.Equal("-", speed.labelType1.text);
		World.NoErrors();
	}

	[Fact]
	public void ChoicePopupForAGradeLackingAPriceTypeLogsAndKeepsItsLabels()
	{
		Count(Hawk, 3);
		Build();
		lab.ShowInitialization();
		// 600 is the reset price at count 3.
		Assert.Equal("600", lab.choicePopup.missionItemValue.text);

		List<short> link = TableMgr.initGradeLink[1];
		var rows = new List<short>(link);
		Count(Hawk, 5);
		try
		{
			// Without entry 1, grade 1's initialization link lacks a price type, which is logged.
			// With 0 added, the logged line ends in 2, 0.
			link.Remove(1);
			lab.ShowInitialization();
			Assert.Contains("Error: Item of Initialization_Info is lacking.", EngineHost.Logs);
			link.Add(0);
			lab.ShowInitialization();
			Assert.Contains("Error: Item of Initialization_Info is lacking. 2, 0", EngineHost.Logs);
			// The popup still shows the 600 from the first opening, not a price for count 5, so a
			// missing row leaves the old labels in place.
			Assert.Equal("600", lab.choicePopup.missionItemValue.text);
		}
		finally
		{
			link.Clear();
			link.AddRange(rows);
		}
	}
}
