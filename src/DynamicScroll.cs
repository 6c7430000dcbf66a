using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll list whose DynamicScrollItem children register themselves in Awake; in Start each gets
/// its order and its index as name.
/// </summary>
public class DynamicScroll : MonoBehaviour
{
	List<DynamicScrollItem>	_List	= new List<DynamicScrollItem>();

	public void AddList(DynamicScrollItem item)
	{
		_List.Add(item);
	}

	void Start()
	{
		for(int i = 0; i < _List.Count; ++i)
		{
			_List[i].SetBinding(i);
			_List[i].SetName(i);
		}
	}
}
