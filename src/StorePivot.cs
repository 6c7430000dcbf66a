using UnityEngine;

/// <summary>
/// The store's fighter preview.
/// </summary>
public class StorePivot : MonoBehaviour
{
	public Transform	_Preview;

	void Awake()
	{
		TagMgr.StorePivot = this;
	}

	public void InitRot()
	{
		_Preview.localRotation = Quaternion.identity;
	}
}
