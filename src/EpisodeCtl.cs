using UnityEngine;

/// <summary>
/// The selected episode and the mission table positions of its 12 mission slots at the selected
/// difficulty.
/// </summary>
public static class EpisodeCtl
{
	public static int		selectIdx		= 0;
	public static int[]		missionIdx		= new int[12];

	public static int GetGroup()
	{
		return Constant.Instance.userGroup;
	}

	/// <summary>
	/// Position in TableMgr.episode of episode n of the player's group: group 1 reads group 1 and
	/// any other group reads group 2, as EpisodeOnClick reads the saves. -1 if there is none.
	/// </summary>
	public static int GetEpisodeIndex(int n)
	{
		int group = (GetGroup() == 1) ? 1 : 2;

		for(int i = 0; i < TableMgr.episode.Count; ++i)
		{
			if(TableMgr.episode[i].EpiGroup == group && TableMgr.episode[i].EpiSodeNo == n)
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Slot MissionNo gets the table position of the selected episode's mission at the selected
	/// difficulty; slots without a mission stay -1.
	/// </summary>
	public static void SetMissionUpdate()
	{
		int episodeNo = TableMgr.episode[GetEpisodeIndex(selectIdx)].Index;

		for(int i = 0; i < missionIdx.Length; ++i)
		{
			missionIdx[i] = -1;
		}

		for(int i = 0; i < TableMgr.mission.Count; ++i)
		{
			if(TableMgr.mission[i].EpisodeNo == episodeNo && TableMgr.mission[i].DifficultyLevel == DifficultyBtn.DifficultyLevel)
			{
				missionIdx[TableMgr.mission[i].MissionNo] = i;
			}
		}
	}

	public static int CurrentMissionIdx()
	{
		return missionIdx[MissionInfoCtl.mSelectIdx];
	}
}
