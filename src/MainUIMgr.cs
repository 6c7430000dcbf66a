using UnityEngine;
using System.Collections;

/// <summary>
/// The lobby's UI: its music, its message popup, the mission information panel, the gold exchange
/// and the free ad count.
/// </summary>
public class MainUIMgr : MonoBehaviour
{
	public enum STATE
	{
		Main,
		MissionInfo
	}

	public static bool		isTutorial		= false;
	public static STATE		state			= STATE.Main;

	public GameObject		_Popup;
	public UILabel			_PopupLabel;
	public GameObject		_MissionInfo;

	void Awake()
	{
		TagMgr.MainUIMgr = this;
	}

	IEnumerator Start()
	{
		// Loads the sound manager where it is not loaded yet, as GameMgr does; the lobby music then
		// replaces the last mission's.
		if(TagMgr.SoundMgr == null)
		{ yield return StartCoroutine(SingletonGO2<SoundMgr>.LoadManager(true)); }

		TagMgr.SoundMgr.PlaySoundBGMLoby();
	}

	/// <summary>
	/// Shows the popup with message row idx, formatted with args.
	/// </summary>
	public void CreatePopup(int idx, params object[] args)
	{
		_Popup.SetActive(true);
		_PopupLabel.text = string.Format(TableMgr.Text_MessageGetText(idx), args);
	}

	public void MissionEp_GoMissionInfo()
	{
		state = STATE.MissionInfo;
		_MissionInfo.SetActive(true);
	}

	public void GetGold()
	{
		// Message 3 tells the player that the gold is short.
		if(!StoreCtl.ExchangeGold())
		{
			CreatePopup(3);
		}
	}

	public void OnADFinished(bool isFinished)
	{
		if(isFinished)
		{
			Constant.Instance.userFreeAD++;
			TableMgr.SaveForEncrypt(true);
		}
	}
}
