// Stand-in for NGUI's example item kit: UIItemStorage, a chest of items by index.
using UnityEngine;
using System.Collections.Generic;

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> mItems = new List<InvGameItem>();

	/// <summary>
	/// The item at index, or null where none was stored.
	/// </summary>
	public InvGameItem GetItem (int index)
	{
		return (index < mItems.Count) ? mItems[index] : null;
	}

	/// <summary>
	/// Stores the item at index, the list growing as needed, and returns the item that was there.
	/// </summary>
	public InvGameItem Replace (int index, InvGameItem item)
	{
		while (mItems.Count <= index) mItems.Add(null);

		InvGameItem prev = mItems[index];
		mItems[index] = item;
		return prev;
	}
}
