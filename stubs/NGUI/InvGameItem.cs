// Stand-in for NGUI's example item kit: InvGameItem, one item made from an InvBaseItem with its own
// quality and level.
using UnityEngine;

[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Poor,
		Worn,
		Common,
		Sturdy,
		Fine,
		Good,
		Superior,
		Rare,
		Enchanted,
		Epic,
		Legendary,
		Mythic,
	}

	int mBaseItemID;
	InvBaseItem mBaseItem;

	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	public InvBaseItem baseItem { get { return mBaseItem; } }

	public string name { get { return (mBaseItem != null) ? mBaseItem.name : null; } }
}
