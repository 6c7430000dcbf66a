using UnityEngine;

/// <summary>
/// The lobby's daily quest list.
/// </summary>
public class Quest : MonoBehaviour
{
	public static Quest		Instance { get; private set; }

	public DailyQuestItem[]	_DailyQuestItem;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Refreshes each item with its slot's current daily quest.
	/// </summary>
	public void Click_DailyQuest()
	{
		for(int i = 0; i < _DailyQuestItem.Length; ++i)
		{
			_DailyQuestItem[i].SetItem(i, Constant.Instance.dailyQuestNum[i]);
		}
	}
}
