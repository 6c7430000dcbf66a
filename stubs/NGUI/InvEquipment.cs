// Stand-in for NGUI's example item kit: InvEquipment, the items worn, one per body slot, shown on the
// InvAttachmentPoints below it.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	/// <summary>
	/// Puts the item in its base item's slot and returns the item that was there.
	/// </summary>
	public InvGameItem Equip (InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		return mItems[(int)slot];
	}

	/// <summary>
	/// Stores the item (null empties the slot), shows its attachment on the slot's attachment points
	/// and returns the item that was there. An item made for another slot is handed back unchanged.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		GameObject attachment = (item != null) ? item.baseItem.attachment : null;
		InvAttachmentPoint[] points = GetComponentsInChildren<InvAttachmentPoint>();

		for (int i = 0; i < points.Length; ++i)
		{
			if (points[i].slot == slot) points[i].Attach(attachment);
		}
		return prev;
	}
}
