// Stand-in for NGUI's TweenColor: sets the color of the UIWidget on the same object to "to" (forward)
// or "from" (reverse) at once.
using UnityEngine;

public class TweenColor : MonoBehaviour
{
	public Color from = new Color(1f, 1f, 1f, 1f);
	public Color to = new Color(1f, 1f, 1f, 1f);

	public void PlayForward ()
	{
		GetComponent<UIWidget>().color = to;
	}

	public void PlayReverse ()
	{
		GetComponent<UIWidget>().color = from;
	}
}
