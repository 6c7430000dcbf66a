using UnityEngine;

/// <summary>
/// Mission information panel; mSelectIdx is the selected mission slot of EpisodeCtl.missionIdx.
/// </summary>
public class MissionInfoCtl : MonoBehaviour
{
	public static int	mSelectIdx	= 0;
}
