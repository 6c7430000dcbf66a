// Stand-in for NGUI's example item kit: InvDatabase, a list of item kinds; every enabled database is
// searched by FindByID.
using UnityEngine;
using System.Collections.Generic;

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable ()
	{
		list.Add(this);
	}

	void OnDisable ()
	{
		list.Remove(this);
	}

	/// <summary>
	/// The first item with this id in any enabled database, or null.
	/// </summary>
	public static InvBaseItem FindByID (int id)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			List<InvBaseItem> items = list[i].items;

			for (int b = 0; b < items.Count; ++b)
			{
				if (items[b].id == id) return items[b];
			}
		}
		return null;
	}
}
