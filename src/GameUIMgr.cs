using UnityEngine;

/// <summary>
/// The in-game UI: the reward picker, the gold exchange, items given for an ad and the way back to
/// the lobby.
/// </summary>
public class GameUIMgr : MonoBehaviour
{
	/// <summary>
	/// Holds the ChooseReward component.
	/// </summary>
	public GameObject		reward;

	void Awake()
	{
		TagMgr.GameUIMgr = this;
	}

	public void GetGold()
	{
		StoreCtl.ExchangeGold();
	}

	/// <summary>
	/// With isAD true, gives one of item Pause.idx and saves.
	/// </summary>
	public void Pause_ItemAdd(bool isAD)
	{
		if(isAD)
		{
			Constant.Instance.UpdateItem(Pause.idx, Constant.Instance.userItems[Pause.idx] + 1);
			TableMgr.SaveForEncrypt(true);
		}
	}

	public void InGame_GoLanding()
	{
		TableMgr.SaveCheckResult(TableMgr.LastMissionSuccess);
		Application.LoadLevelAsync(LoadingMgr.SCENE_MENU);
	}
}
