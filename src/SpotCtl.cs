/*
 * Prepares a mission's spawn spots. GetSpots reads the current mission's difficulty from the
 * table, hides child Spots not flagged for that difficulty, sets LimitedTime from the matching
 * field and returns the child Spots that are still active.
 */
using UnityEngine;

public class SpotCtl : MonoBehaviour
{
	public enum MISSIONMODE{
		normal,
		hard,
		extreme
	}
	public MISSIONMODE missionMode = MISSIONMODE.normal;
	
	// 임무 난이도에 따른 시간 제한.
	public float NormalLimitedTime = 180f;
	public float HardLimitedTime = 180f;
	public float ExtremeLimitedTime = 180f;
	[System.NonSerialized]
	public float LimitedTime;
	
	public int tableIndex = -1;
	public int episodeNumber = -1;
	public int missionNumber = -1;
	
	Spot[] spot = null;
	public Spot[] GetSpots()
	{
		// Re-read on every call, so LimitedTime follows the current mission.
		missionMode = (MISSIONMODE)TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].DifficultyLevel;
		// Hiding runs only while spot is null, which means only until the first return assigns it.
		if (spot == null) {
			Spot[] getSpot = gameObject.GetComponentsInChildren<Spot> ();
			for (int i=0; i < getSpot.Length; ++i) {
				if (missionMode == MISSIONMODE.normal) {
					if (getSpot [i].normal == false) {
						getSpot [i].gameObject.SetActive (false);
					}
				} else if (missionMode == MISSIONMODE.hard) {
					if (getSpot [i].hard == false) {
						getSpot [i].gameObject.SetActive (false);
					}
				} else if (missionMode == MISSIONMODE.extreme) {
					if (getSpot [i].extreme == false) {
						getSpot [i].gameObject.SetActive (false);
					}
				}
			}
		}
		
		if (missionMode == MISSIONMODE.normal) {
			LimitedTime = NormalLimitedTime;
		} else if (missionMode == MISSIONMODE.hard) {
			LimitedTime = HardLimitedTime;
		} else if (missionMode == MISSIONMODE.extreme) {
			LimitedTime = ExtremeLimitedTime;
		} else {
			// A difficulty value outside 0 to 2 sets the limit to 0 and hides no spots.
			LimitedTime = 0f;
		}
		
		
		// GetComponentsInChildren skips inactive objects by default, so the hidden spots are left
		// out of the result.
		return spot = gameObject.GetComponentsInChildren<Spot>();
	}
	
}
