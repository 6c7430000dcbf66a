using UnityEngine;

/// <summary>
/// Slot used for representing items stored in a chest.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into storage. Without storage the slot shows nothing and keeps the given item.
	/// </summary>
	public int slot = 0;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
