// Stand-in for NGUI's TweenRotation: sets the local rotation to the Euler angles "to" (forward) or
// "from" (reverse) at once.
using UnityEngine;

public class TweenRotation : MonoBehaviour
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.zero;

	public void PlayForward ()
	{
		transform.localRotation = Quaternion.Euler(to);
	}

	public void PlayReverse ()
	{
		transform.localRotation = Quaternion.Euler(from);
	}
}
