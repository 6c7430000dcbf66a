using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward picks after a mission.
/// </summary>
public class ChooseReward : MonoBehaviour
{
	/// <summary>
	/// One more pick, free because the ad was watched: a random row of the current mission's reward
	/// group gives its first reward (type 0 M, 1 gold, any other an item).
	/// </summary>
	public void ChooseOnceADResult()
	{
		List<int> rows = TableMgr.missionRewardGroup[TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Reward_Gacha];
		// The group lists hold row Index values, not list positions.
		int row = rows[Random.Range(0, rows.Count)];
		TableMgr.MissionReward_Info info = TableMgr.missionReward_Info.Find(r => r.Index == row);

		int type	= info.reward_types[0];
		int value	= int.Parse(info.reward_vaules[0]);

		switch(type)
		{
			case 0:
				Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self + value, Constant.Instance.userGold.Self);
				break;
			case 1:
				Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self, Constant.Instance.userGold.Self + value);
				break;
			default:
				Constant.Instance.UpdateItem(type, Constant.Instance.userItems[type] + value);
				break;
		}

		TagMgr._ChooseReward.Add(row);
		TableMgr.SaveForEncrypt(true);
	}
}
