/*
 * Displays one fighter slot in the store and tracks selection. The slot number comes from the
 * GameObject name, and the fighter data comes from the shop table for the player's group. A single
 * shared selector transform from TagMgr.Store is reparented under whichever slot matches
 * StoreCtl.selectidx.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour
{
	public int				_Num = 0;
	public UITexture		_Texture;
	public UILabel			_Label;
	public TweenColor		_TweenColor;
	
	public int				idx;
	int						fighterIdx;
	
	void SetItem()
	{
		// The name must be an integer string such as "3", or int.Parse throws.
		_Num		= int.Parse(transform.name);
		
		idx 		= TableMgr.GetStoreFighterIndex(_Num);
		_Label.text = TableMgr.Text_UIGetText(_Label, 33);

		// Only groups 1 and 2 have a table; any other value leaves fighterIdx and the texture
		// unchanged.
		switch(Constant.Instance.userGroup)
		{
		case 1:
			fighterIdx = TableMgr.shop_fighter_a[_Num].FighterIndex;
			_Texture.mainTexture
				= TagMgr.Store.GetTexture(TableMgr.shop_fighter_a[_Num].Icon);

			break;
			
		case 2:
			fighterIdx = TableMgr.shop_fighter_c[_Num].FighterIndex;
			_Texture.mainTexture
				= TagMgr.Store.GetTexture(TableMgr.shop_fighter_c[_Num].Icon);

			break;
		}
		
		if(StoreCtl.selectidx != idx)
		{
			// A slot that is not selected hides the selector only when the selector sits under it,
			// so a selector placed under another slot stays visible.
			if(TagMgr.Store._Selector.parent == transform)
			{ TagMgr.Store._Selector.gameObject.SetActive(false); }
		}
		else
		{
			TagMgr.Store._Selector.gameObject.SetActive(true);
			TagMgr.Store._Selector.parent		= transform;
			TagMgr.Store._Selector.localPosition	= Vector3.zero;
		}
	}

	void Update()
	{
		// This is checked every frame, so the label follows changes to userAirplaneIdx at this
		// fighter's position; the 'X' character hides it.
		if(Constant.Instance.userAirplaneIdx[fighterIdx] != 'X')
		{ _Label.gameObject.SetActive(true); }
		else
		{ _Label.gameObject.SetActive(false); }
	}

	
	void OnPress(bool isDown)
	{
		StoreCtl.isPress = isDown;
	}

	void OnClick()
	{
		TagMgr.Store._Selector.gameObject.SetActive(true);
		TagMgr.Store._Selector.parent			= transform;
		TagMgr.Store._Selector.localPosition		= Vector3.zero;

		// The comparison runs before selectidx is updated, so InitRot fires only when the
		// selection actually changes.
		if(StoreCtl.selectidx != idx && TagMgr.StorePivot != null)
		{ TagMgr.StorePivot.InitRot(); }

		StoreCtl.selectidx = idx;
	}
}
