using UnityEngine;

/// <summary>
/// In-game pause menu; idx is the item that GameUIMgr.Pause_ItemAdd gives.
/// </summary>
public class Pause : MonoBehaviour
{
	public static int	idx		= 0;
}
