using UnityEngine;

/// <summary>
/// The player's fighter. _Popup is cleared once the ad that an in-game popup offered has been
/// watched.
/// </summary>
public class AirplaneCtl : MonoBehaviour
{
	public bool		_Popup		= false;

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
