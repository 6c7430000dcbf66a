// Stand-in for NGUI's example item kit: InvBaseItem, the description of an item kind kept in an
// InvDatabase.
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulders,
		Bracers,
		Boots,
		Trinket,
		_LastDoNotUse,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	/// <summary>
	/// Prefab that an InvAttachmentPoint of the same slot shows while the item is worn.
	/// </summary>
	public GameObject attachment;
}
