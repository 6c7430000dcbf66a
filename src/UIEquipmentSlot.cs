/*
 * Binds an item slot to one equipment slot and shows the item worn there; with no equipment
 * assigned it shows nothing and hands any replacement back unchanged.
 */
using UnityEngine;

/// <summary>
/// Slot used for displaying worn equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
