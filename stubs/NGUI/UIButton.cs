// Stand-in for NGUI's UIButton: a button that can be turned off (isEnabled), which shows as Disabled.
using UnityEngine;

public class UIButton : UIButtonColor
{
	bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return mIsEnabled; }
		set
		{
			mIsEnabled = value;
			state = value ? State.Normal : State.Disabled;
		}
	}
}
