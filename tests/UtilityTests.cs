/*
 * Tests the smaller helpers around the tables. These include customer-service grants in Constant,
 * the KeyManager singleton across a scene load, the encrypted int wrappers, shuffles, time stamps
 * and formatting, and GUI event checks. They also cover the inventory parts: item equipping,
 * attachment points, equipment and storage slots, and the generic Singleton. Every test starts
 * from World.Fresh with an empty item database list and no dragged item, because both are static
 * and would otherwise carry over from one test to the next. Test parallelization is turned off for
 * the assembly, since all tests share these statics and the engine host.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UtilityTests
{
	public UtilityTests()
	{
		World.Fresh();
		// The list is cleared because each test adds its own InvDatabase, and a database kept from
		// an earlier test would change which item ids can be resolved.
		InvDatabase.list.Clear();
		UIItemSlot.mDraggedItem = null;
	}

	/// <summary>
	/// Only save file 0 is checked, because that is the one CheckCS writes.
	/// </summary>
	static string SaveFile { get { return Application.persistentDataPath + TableMgr.SaveFileName(0); } }

	[Fact]
	public void CustomerServiceGrantsAreAddedClearedAndSaved()
	{
		Constant c = Constant.Instance;
		int m = c.userM.Self, gold = c.userGold.Self, items = c.userItems[3], quest = c.questNow[11];
		// The two item strings pair up by position: kind 0 gets 100, kind 1 gets 20 and kind 3
		// gets 2, and the checks below show these as M, gold, and item 3 together with quest
		// counter 11.
		c.userItemCSNum = "0|1|3";
		c.userItemCS = "100|20|2";
		c.userFighterCS = "1|2";

		c.CheckCS();

		Assert.Equal(m + 100, c.userM.Self);
		Assert.Equal(gold + 20, c.userGold.Self);
		Assert.Equal(items + 2, c.userItems[3]);
		Assert.Equal(quest + 2, c.questNow[11]);
		Assert.Equal("OOO", c.userAirplaneIdx.Substring(0, 3));
		Assert.Equal(string.Empty, c.userItemCSNum + c.userItemCS + c.userFighterCS);
		Assert.True(File.Exists(SaveFile));
	}

	[Fact]
	public void CustomerServiceGrantWithANonNumberThrowsBeforeClearingOrSaving()
	{
		Constant c = Constant.Instance;
		c.userItemCSNum = "1|x";
		c.userItemCS = "5|5";

		// The parse fails on "x" before any string is cleared or any file is written, so a bad
		// grant stays in place and nothing is saved.
		Assert.Throws<FormatException>(() => c.CheckCS());
		Assert.Equal("1|x", c.userItemCSNum);
		Assert.False(File.Exists(SaveFile));
	}

	[Fact]
	public void FirstKeyManagerIsKeptAcrossScenesAndALaterOneDestroysItself()
	{
		KeyManager first = KeyManager.Instance;
		first._Network = new[] { "localhost", "127.0.0.1" };
		first._Num = 1;

		// Loading another scene, then adding a second KeyManager, checks both that the first
		// instance survives and that a duplicate removes itself.
		EngineHost.LoadScene(LoadingMgr.SCENE_MENU);
		GameObject later = new GameObject("KeyManager");
		later.AddComponent<KeyManager>();

		Assert.True(first != null);
		Assert.Same(first, KeyManager.Instance);
		// The comparison uses Unity's overloaded equality, which reports a destroyed object as
		// null.
		Assert.True(later == null);
		// With _Num set to 1, GetNetwork returns the second entry of _Network.
		Assert.Equal("127.0.0.1", KeyManager.Instance.GetNetwork());
	}

	[Fact]
	public void EncryptedValuesReadBackAndTheListWorksOnlyAfterItsFirstAdd()
	{
		var value = new MEncription.EnInt();
		value.Self = 1234;
		Assert.Equal(1234, value.Self);
		Assert.Equal("1234", value.ToString());

		var list = new MEncription.EnIntList();
		// Before the first Add the inner list is null, and RemoveAt and Clear on it must not
		// throw.
		list.RemoveAt(0);
		list.Clear();
		Assert.Null(list.Self);

		list.Add(7);
		list.Add(8);
		list.Add(9);
		list.RemoveAt(0);
		Assert.Equal(new[] { 8, 9 }, list.Self.Select(v => v.Self));
		list.Clear();
		Assert.Empty(list.Self);
	}

	[Fact]
	public void ShufflesGiveEachValueOnce()
	{
		Assert.Equal(Enumerable.Range(0, 5), Shuffle.ShuffleIndex(5).OrderBy(v => v));
		Assert.Equal(new[] { 2, 3, 4 }, Shuffle.ShuffleIndex(2, 5).OrderBy(v => v));
		Assert.Equal(Enumerable.Range(0, 20).Select(i => i * 5), Shuffle.ShuffleData(0, 100).OrderBy(v => v));
		// When start and end are equal, the result holds the start twice rather than being empty.
		Assert.Equal(new[] { 3, 3 }, Shuffle.ShuffleData(3, 3));
		Assert.Equal(Enumerable.Range(0, 25).Select(i => i * 4), Shuffle.ShuffleData(0, 100, 4).OrderBy(v => v));
		Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f }, Shuffle.ShuffleData(0f, 1f, 0.25f).OrderBy(v => v));
	}

	[Fact]
	public void TimeStampsCountFromTheirStartAndFormatMinutes()
	{
		int now = TimeStemp.GetTimeStemp();
		int nextDay = TimeStemp.GetNextDay();
		DateTime midnight = DateTime.Today.AddDays(1);
		Assert.InRange(nextDay - now, 0, 24 * 60);
		// The minutes left until the next day must agree with the wall clock to within two
		// minutes.
		Assert.InRange((midnight - DateTime.Now).TotalMinutes - (nextDay - now), -2, 2);

		double seconds = (DateTime.Now - new DateTime(1970, 1, 1, 9, 0, 0)).TotalSeconds;
		Assert.InRange(TableMgr.GetTimestamp(), seconds - 2, seconds + 2);
		// Values of a minute or more are shown as minutes and zero-padded seconds, and the seconds
		// are cut off rather than rounded: 125.4 gives 2:05 and 119.6 gives 1:59. Values under a
		// minute show only the seconds, so 59.7 gives 59.
		Assert.Equal("2:05", TableMgr.GetTime(125.4f));
		Assert.Equal("42", TableMgr.GetTime(42.3f));
		Assert.Equal("1:59", TableMgr.GetTime(119.6f));
		Assert.Equal("59", TableMgr.GetTime(59.7f));
	}

	[Fact]
	public void InputChecksReadTheCurrentEvent()
	{
		var rect = new Rect(0f, 0f, 10f, 10f);
		Event.current = new Event { type = EventType.mouseDown, mousePosition = new Vector2(5f, 5f) };
		Assert.True(ObvaTro.UtilEvent.IsClicked(rect));
		Assert.True(ObvaTro.UtilEvent.IsInputUnsignedNumber());
		Assert.False(ObvaTro.UtilEvent.IsEnterPressed());
		Event.current = new Event { type = EventType.mouseUp, mousePosition = new Vector2(5f, 5f) };
		Assert.True(ObvaTro.UtilEvent.IsMouseOn(rect));
		Assert.False(ObvaTro.UtilEvent.IsClicked(rect));
		Event.current.mousePosition = new Vector2(15f, 5f);
		Assert.False(ObvaTro.UtilEvent.IsMouseOn(rect));

		// Enter is recognized on key release, as shown here with the keypad key, while Escape on
		// key down is not counted as Enter.
		Event.current = new Event { type = EventType.keyUp, keyCode = KeyCode.KeypadEnter };
		Assert.True(ObvaTro.UtilEvent.IsEnterPressed());
		Event.current = new Event { type = EventType.keyDown, keyCode = KeyCode.Escape, character = '7' };
		Assert.False(ObvaTro.UtilEvent.IsEnterPressed());
		Assert.True(ObvaTro.UtilEvent.IsInputUnsignedNumber());
		Event.current.character = 'a';
		Assert.False(ObvaTro.UtilEvent.IsInputUnsignedNumber());
	}

	static InvBaseItem AddItem(InvDatabase db, int id, InvBaseItem.Slot slot, string attachment)
	{
		GameObject prefab = null;
		if (attachment != null)
		{
			// The prefab is registered under the item name so that Resources.Load can find it; the
			// clone is later named after it with "(Clone)".
			EngineHost.RegisterPrefab(attachment, () => new GameObject(attachment));
			prefab = (GameObject)Resources.Load(attachment);
		}
		var item = new InvBaseItem { id = id, name = "Item " + id, slot = slot, minItemLevel = 3, maxItemLevel = 4, attachment = prefab };
		db.items.Add(item);
		return item;
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsWarnsOfOthersAndRemovesItself()
	{
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		AddItem(db, 10, InvBaseItem.Slot.Weapon, null);
		// The object starts inactive, so itemIDs can be set before Awake and Start run.
		GameObject hero = World.Inactive("Hero");
		hero.AddComponent<EquipItems>().itemIDs = new[] { 10, 99 };
		hero.SetActive(true);

		EngineHost.Frame();

		InvGameItem sword = hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal(10, sword.baseItem.id);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.InRange(sword.itemLevel, 3, 4);
		Assert.Contains(EngineHost.Logs, l => l.Contains("Can't resolve the item ID of 99"));
		// After it has equipped the items, the component removes itself from the object.
		Assert.Null(hero.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemNeedsEquipmentAndItems()
	{
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		InvEquipment equipment = new GameObject("Hero").AddComponent<InvEquipment>();
		EquipRandomItem button = new GameObject("Button").AddComponent<EquipRandomItem>();

		// Clicking with no equipment, then with equipment but an empty database, must do nothing,
		// and it must not throw.
		button.gameObject.SendMessage("OnClick");
		button.equipment = equipment;
		button.gameObject.SendMessage("OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Shield));

		AddItem(db, 0, InvBaseItem.Slot.Shield, null);
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(0, equipment.GetItem(InvBaseItem.Slot.Shield).baseItem.id);
	}

	[Fact]
	public void AttachmentPointSwapsItsChildForTheEquippedItemsPrefab()
	{
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		InvBaseItem sword = AddItem(db, 1, InvBaseItem.Slot.Weapon, "Sword");
		InvBaseItem axe = AddItem(db, 2, InvBaseItem.Slot.Weapon, "Axe");
		InvEquipment equipment = new GameObject("Hero").AddComponent<InvEquipment>();
		GameObject hand = new GameObject("Hand");
		hand.transform.parent = equipment.transform;
		hand.transform.position = new Vector3(1f, 2f, 3f);
		hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;

		equipment.Equip(new InvGameItem(1, sword));
		Transform first = hand.transform.GetChild(0);
		Assert.Equal("Sword(Clone)", first.name);
		Assert.Equal(hand.transform.position, first.position);

		equipment.Equip(new InvGameItem(2, axe));
		// Equipping the axe destroys the sword's clone, so the hand keeps exactly one child.
		Assert.True(first == null);
		Assert.Equal("Axe(Clone)", hand.transform.GetChild(0).name);
		Assert.Equal(1, hand.transform.childCount);
	}

	[Fact]
	public void SlotsSwapTheHeldItemThroughTheirEquipmentOrStorage()
	{
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		var sword = new InvGameItem(1, AddItem(db, 1, InvBaseItem.Slot.Weapon, null));
		var coin = new InvGameItem(2, AddItem(db, 2, InvBaseItem.Slot.None, null));

		GameObject slotObject = World.Inactive("EquipmentSlot");
		UIEquipmentSlot slot = slotObject.AddComponent<UIEquipmentSlot>();
		slot.slot = InvBaseItem.Slot.Weapon;
		slot.label = slotObject.AddComponent<UILabel>();
		slotObject.SetActive(true);
		UIItemSlot.mDraggedItem = sword;
		// With no equipment assigned, the click changes nothing and the item stays in hand.
		slotObject.SendMessage("OnClick");
		Assert.Same(sword, UIItemSlot.mDraggedItem);

		slot.equipment = new GameObject("Hero").AddComponent<InvEquipment>();
		slotObject.SendMessage("OnClick");
		// One frame is run before the label and dragged-item checks, so that anything done later
		// in the frame has happened by then.
		EngineHost.Frame();
		Assert.Null(UIItemSlot.mDraggedItem);
		Assert.Same(sword, slot.equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Equal("Item 1", slot.label.text);
		var shield = new InvGameItem(3, AddItem(db, 3, InvBaseItem.Slot.Shield, null));
		UIItemSlot.mDraggedItem = shield;
		// A shield does not fit the weapon slot, so the click is refused and the sword stays
		// equipped.
		slotObject.SendMessage("OnClick");
		Assert.Same(shield, UIItemSlot.mDraggedItem);
		Assert.Same(sword, slot.equipment.GetItem(InvBaseItem.Slot.Weapon));

		UIStorageSlot chest = new GameObject("StorageSlot").AddComponent<UIStorageSlot>();
		chest.slot = 2;
		UIItemSlot.mDraggedItem = coin;
		chest.gameObject.SendMessage("OnClick");
		Assert.Same(coin, UIItemSlot.mDraggedItem);
		chest.storage = new GameObject("Chest").AddComponent<UIItemStorage>();
		chest.gameObject.SendMessage("OnClick");
		Assert.Same(coin, chest.storage.GetItem(2));
		Assert.Null(UIItemSlot.mDraggedItem);
	}

	/// <summary>
	/// An empty type used as the type argument, so that Singleton's shared instance for it is not
	/// touched by other code.
	/// </summary>
	class Counter { }

	[Fact]
	public void SingletonHasOneInstanceAndClearMakesANewOne()
	{
		Counter first = Singleton<Counter>.Instance;
		Assert.Same(first, Singleton<Counter>.Instance);
		// Clear is called on a new wrapper, yet the next Instance is a new object, so the instance
		// that Clear resets is shared.
		new Singleton<Counter>().Clear();
		Assert.NotSame(first, Singleton<Counter>.Instance);
	}
}
