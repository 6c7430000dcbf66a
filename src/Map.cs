using UnityEngine;

/// <summary>
/// The in-game minimap.
/// </summary>
public class Map : MonoBehaviour
{
	public UITexture	_Texture;

	void Awake()
	{
		TagMgr.Map = this;
	}

	/// <summary>
	/// Shows the current mission's Mission_MiniTerrain image.
	/// </summary>
	public void Init()
	{
		_Texture.mainTexture = Resources.Load(TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_MiniTerrain) as Texture;
	}
}
