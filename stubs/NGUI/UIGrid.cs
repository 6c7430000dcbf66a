// Stand-in for NGUI's UIGrid: lays out its children in cells of cellWidth.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
}
