/*
 * Registers itself with the DynamicScroll on its grandparent at Awake. SetBinding reorders it
 * among its siblings, and SetName renames it to a number and then sends _Message to _Obj.
 */
using UnityEngine;

public class DynamicScrollItem : MonoBehaviour
{
	DynamicScroll _Parent;

	public GameObject _Obj = null;
	public string _Message;
	
	void Awake()
	{
		_Parent = transform.parent.parent.GetComponent<DynamicScroll>();

		_Parent.AddList(this);
	}

	public void SetBinding(int _Num)
	{
		transform.SetSiblingIndex(_Num);
	}

	public void SetName(int _Num)
	{
		name = _Num.ToString();

		if(_Obj != null)
			_Obj.SendMessage(_Message);
	}
}
