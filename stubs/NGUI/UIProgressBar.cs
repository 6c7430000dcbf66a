// Stand-in for NGUI's UIProgressBar: a bar whose fill is value (1 is full).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float value;
}
