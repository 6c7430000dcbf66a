using UnityEngine;

/// <summary>
/// Resource manager for the NPCs. The kill counts are saved in the player's main save
/// (TableMgr.LocalSave); Protect_OnOff tells whether the current mission is an escort mission.
/// </summary>
public class NPCMgr : ResourceManager<NPCMgr>
{
	public static long	InfantryKilled		= 0;
	public static long	AircraftsDestroyed	= 0;
	public static long	VehiclesDestroyed	= 0;
	public static long	BuildingsDestroyed	= 0;

	public bool			Protect_OnOff		= false;

	public void Init()
	{
		Protect_OnOff = false;
	}

	public void SetCheckResult(int mission)
	{
		Protect_OnOff = (TableMgr.mission[mission].Protect_OnOff == 1);
	}
}
