/*
 * Renders one daily-quest row and pays out its rewards. SetItem stores a group number (_Num) and
 * an entry index (_Index) into TableMgr.dailyQuest_InfoList. It fills the labels, sprites and
 * progress bar from that row and from Constant.Instance.dailyQuestNow and dailyQuestClear, then
 * chooses whether the progress bar or the reward button is visible. Click_Reward reads the same
 * row through the stored fields, so SetItem must run first. It credits both rewards, marks the
 * group cleared, saves, and has Quest and the main UI refresh and show a popup.
 */
using UnityEngine;

public class DailyQuestItem : MonoBehaviour
{
	public int 				_Num;
	public int 				_Index;
	
	public Transform		_NameBack;
	public UILabel[]		_Label;
	public UISprite[]		_SpriteItem;
	public UIProgressBar	_ProgressBar;
	public GameObject       _ButtonReward;

	public void SetItem(int _Num, int _Index)
	{
		this._Num = _Num;
		this._Index = _Index;

		_Label[0].text = string.Format(TableMgr.Text_QuestTitleGetText(_Label[0], TableMgr.dailyQuest_InfoList[_Num][_Index].QuestText), string.Empty);
		_Label[1].text = string.Format(TableMgr.Text_QuestOrderGetText(_Label[1], TableMgr.dailyQuest_InfoList[_Num][_Index].QuestText), TableMgr.dailyQuest_InfoList[_Num][_Index].QuestValue);

		// Progress is the group's current count over the row's QuestValue. With a count of 3 and a
		// QuestValue of 10, the label reads "3 / 10" and the bar sits at 0.3.
		_Label[2].text = string.Format("{0:#,##0} / {1:#,##0}", Constant.Instance.dailyQuestNow[_Num], TableMgr.dailyQuest_InfoList[_Num][_Index].QuestValue);
		_ProgressBar.value = (float)Constant.Instance.dailyQuestNow[_Num] / (float)TableMgr.dailyQuest_InfoList[_Num][_Index].QuestValue;
		
		_Label[3].text = string.Format("x {0:#,##0}", TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue0);
		_SpriteItem[0].spriteName = TableMgr.item_info[TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType0].imageName;
		
		// A RewardType1 of -1 marks a row with a single reward, so the second slot is blanked and
		// item_info is never indexed with -1.
		if(TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1 != -1)
		{
			_Label[4].text = string.Format("x {0:#,##0}", TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue1);
			_SpriteItem[1].spriteName = TableMgr.item_info[TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1].imageName;
		}
		else
		{
			_Label[4].text = string.Empty;
			_SpriteItem[1].spriteName = "null";
		}
		
		// There are three display states. Below target, only the bar shows. At or above target and
		// not yet cleared, the bar hides, the button shows and text 166 is used. Once cleared,
		// text 185 replaces the count and both are hidden.
		if(_ProgressBar.value >= 1)
		{
			if(Constant.Instance.dailyQuestClear[_Num])
			{
				_Label[2].text = TableMgr.Text_UIGetText(_Label[2], 185);
				_ProgressBar.gameObject.SetActive(false);
                _ButtonReward.SetActive(false);
            }
			else
			{
				_Label[2].text = TableMgr.Text_UIGetText(_Label[2], 166);
				_ProgressBar.gameObject.SetActive(false);
                _ButtonReward.SetActive(true);
            }
		}
		else
		{
			_ProgressBar.gameObject.SetActive(true);
            _ButtonReward.SetActive(false);
		}
	}

    public void Click_Reward()
    {
        // Reward type 0 adds RewardValue0 to userM and type 1 adds it to userGold. Any other value
        // is an item index whose userItems count is raised. BP is passed through unchanged.
        switch (TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType0)
        {
            case 0:
                Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self + TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue0, Constant.Instance.userGold.Self);
                break;
            case 1:
                Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self, Constant.Instance.userGold.Self + TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue0);
                break;
            default:
                Constant.Instance.UpdateItem(TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType0, Constant.Instance.userItems[TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType0] + TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue0);
                break;
        }
        
        // The second reward uses the same mapping, and -1 pays nothing.
        switch (TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1)
        {
            case -1: break;
            case 0:
                Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self + TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue1, Constant.Instance.userGold.Self);
				break;
			case 1:
                Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self, Constant.Instance.userGold.Self + TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue1);
                break;
            default:
                Constant.Instance.UpdateItem(TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1, Constant.Instance.userItems[TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1] + TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue1);
                break;
        }


		// Claiming also counts toward group 4: when the entry currently selected there by
		// dailyQuestNum[4] has QuestType 23, that group's progress rises by one.
		if(TableMgr.dailyQuest_InfoList[4][Constant.Instance.dailyQuestNum[4]].QuestType == 23)
		{
			Constant.Instance.UpdateDailyQuestNow(4, 1);
		}

		// The clear flag is set before SaveForEncrypt so the saved data includes it; on the next
		// SetItem a cleared row hides its reward button.
		Constant.Instance.dailyQuestClear[_Num] = true;
		TableMgr.SaveForEncrypt(true);
		
		Quest.Instance.Click_DailyQuest();

		TagMgr.MainUIMgr.CreatePopup(28);
    }
}
