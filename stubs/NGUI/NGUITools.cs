// Stand-in for NGUI's NGUITools: the shared sound volume and an inclusive random range.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>
	/// Random integer from min to max, both included.
	/// </summary>
	public static int RandomRange (int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
