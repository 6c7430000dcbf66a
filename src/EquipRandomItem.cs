/*
 * On click, picks a random entry from the first database's item list and equips it on the assigned
 * equipment with a random quality and level; with no equipment or no items it does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Script that equips a random item from the first database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> list = InvDatabase.list[0].items;

		if (list.Count == 0) return;
		int maxQuality = 12;

		int id = Random.Range(0, list.Count);
		InvBaseItem itm = list[id];
		InvGameItem item = new InvGameItem(id, itm);

		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(itm.minItemLevel, itm.maxItemLevel);

		equipment.Equip(item);
	}
}
