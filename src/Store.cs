using UnityEngine;

/// <summary>
/// The fighter store. _Selector marks the selected StoreItem.
/// </summary>
public class Store : MonoBehaviour
{
	public Transform	_Selector;

	void Awake()
	{
		TagMgr.Store = this;
	}

	public Texture GetTexture(string name)
	{
		return Resources.Load(name) as Texture;
	}
}
