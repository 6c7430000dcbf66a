/*
 * Runs a five-button tab menu. The tab in use is highlighted with _Color[0], its triangle and info
 * tweens play forward and its list is shown. The choice is mirrored into TagMgr.lab.
 */
using UnityEngine;

public class ScrollMenu : MonoBehaviour
{
	public Color[]        _Color;
	public UIButton[]     _Button;
	public TweenRotation[] _Triangle;
	public TweenScale[]    _Info;
	public GameObject[]   _List;

	int  _Selected = 0;
	
	void OnEnable()
	{
		// On re-enable the remembered tab is highlighted again, but only when its button no longer
		// has the selected color, so a tab that is still shown does not replay its tweens.
		if(_Button[_Selected].defaultColor != _Color[0])
		{ 
			_Button[_Selected].defaultColor = _Color[0];

			_Triangle[_Selected].PlayForward();
			_Info    [_Selected].PlayForward();
			_List    [_Selected].SetActive(true);
		}
	}
	
	public void Click_Button0()
	{ SetMenu(0); }

	public void Click_Button1()
	{ SetMenu(1); }

	public void Click_Button2()
	{ SetMenu(2); }

	public void Click_Button3()
	{ SetMenu(3); }

	public void Click_Button4()
	{ SetMenu(4); }

	void SetMenu(int _Num)
	{
		// The old tab is undone before the new one is applied, so picking the same tab reverses
		// and then replays its tweens. Every array needs an entry at each index passed, 0 to 4
		// from these handlers.
		_Button[_Selected].defaultColor = _Color[1];

		_Triangle[_Selected].PlayReverse();
		_Info    [_Selected].PlayReverse();
		_List    [_Selected].SetActive(false);
		
		TagMgr.lab._Selected = _Selected = _Num;
		
		_Button[_Selected].defaultColor = _Color[0];

		_Triangle[_Selected].PlayForward();
		_Info    [_Selected].PlayForward();
		_List    [_Selected].SetActive(true);

		TagMgr.lab.SetVaule();
	}
}
