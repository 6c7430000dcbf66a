// Stand-in for NGUI's example item kit: UIItemSlot, the base of the clickable item slots. A click
// swaps the item held by the pointer with the slot's item.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	/// <summary>
	/// The item held by the pointer, shared by every slot.
	/// </summary>
	public static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }

	/// <summary>
	/// Puts the item in the slot and returns the item that was there.
	/// </summary>
	protected abstract InvGameItem Replace (InvGameItem item);

	protected void OnClick ()
	{
		mDraggedItem = Replace(mDraggedItem);
	}

	protected void Update ()
	{
		if (label != null)
		{
			InvGameItem item = observedItem;
			label.text = (item != null) ? item.name : "";
		}
	}
}
