using UnityEngine;

/// <summary>
/// The game camera.
/// </summary>
public class CameraCtl : MonoBehaviour
{
	void Awake()
	{
		TagMgr.CameraCtl = this;
	}

	/// <summary>
	/// Takes t's position and rotation; a null t leaves them.
	/// </summary>
	public void SetPosRot(Transform t)
	{
		if(t != null)
		{
			transform.position = t.position;
			transform.rotation = t.rotation;
		}
	}
}
