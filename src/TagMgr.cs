using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static references that the scripts share. The scene objects set their own field in Awake or
/// Start; the managers are read from their singletons, so they are null until LoadManager has run.
/// </summary>
public static class TagMgr
{
	public static GameMgr			GameMgr;
	public static LoadingMgr		LoadingMgr;
	public static MainUIMgr			MainUIMgr;
	public static GameUIMgr			GameUIMgr;
	public static Item_Popup		Item_Popup;
	public static Lab				lab;
	public static Store				Store;
	public static StorePivot		StorePivot;
	public static TerrainCtl		TerrainCtl;
	public static SpotCtl			SpotCtl;
	public static AirplaneCtl		AirplaneCtl;
	public static CameraCtl			CameraCtl;
	public static Map				Map;

	public static bool				_MissionTest		= false;
	/// <summary>
	/// Reward rows picked after a mission.
	/// </summary>
	public static List<int>			_ChooseReward		= new List<int>();

	public static TerrainMgr		TerrainMgr			{ get { return TerrainMgr.Instance; } }
	public static SpotMgr			SpotMgr				{ get { return SpotMgr.Instance; } }
	public static SoundMgr			SoundMgr			{ get { return SoundMgr.Instance; } }
	public static SkyBoxMgr			SkyBoxMgr			{ get { return SkyBoxMgr.Instance; } }
	public static NPCMgr			NPCMgr				{ get { return NPCMgr.Instance; } }
	public static EtcMgr			EtcMgr				{ get { return EtcMgr.Instance; } }
	public static EffectMgr			EffectMgr			{ get { return EffectMgr.Instance; } }
	public static DropItemMgr		DropItemMgr			{ get { return DropItemMgr.Instance; } }
	public static BulletMgr			BulletMgr			{ get { return BulletMgr.Instance; } }
	public static AirplaneMgr		AirplaneMgr			{ get { return AirplaneMgr.Instance; } }

	public static bool isTerrain(string tag)
	{
		return tag == "Terrain";
	}
}
