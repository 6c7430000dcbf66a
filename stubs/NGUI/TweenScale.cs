// Stand-in for NGUI's TweenScale: sets the local scale to "to" (forward) or "from" (reverse) at once.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public void PlayForward ()
	{
		transform.localScale = to;
	}

	public void PlayReverse ()
	{
		transform.localScale = from;
	}
}
