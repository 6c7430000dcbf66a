using UnityEngine;

/// <summary>
/// Resource manager for the drop items.
/// </summary>
public class DropItemMgr : ResourceManager<DropItemMgr>
{
	/// <summary>
	/// Called for each new mission; there is no per-mission state to reset.
	/// </summary>
	public void Init()
	{
	}
}
