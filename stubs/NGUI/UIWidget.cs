// Stand-in for NGUI's UIWidget: the base of the drawn interface elements (pivot and color only).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public Pivot pivot = Pivot.Center;
	public Color color = new Color(1f, 1f, 1f, 1f);
}
