// Stand-in for NGUI's UIButtonColor: the color state of a button.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public Color defaultColor = new Color(1f, 1f, 1f, 1f);
	public State state = State.Normal;
}
