/*
 * Plays sounds by instantiating prefabs from the inherited Objects array, indexed by TYPE. The
 * gun, auto-cannon and booster loops are each created once, kept, and started or stopped in place;
 * one-shot effects spawn a new instance per call. Lobby and in-game music are mutually exclusive:
 * starting one destroys the other. A remembered track index stops a request for the track already
 * playing from restarting it. PrefsMgr flags gate playback, but the stop calls run regardless of
 * them.
 */
using UnityEngine;

public class SoundMgr : ResourceManager<SoundMgr>
{
	public enum TYPE
	{

		TYPE_000,
		TYPE_001,
		TYPE_002,
		TYPE_003,
		TYPE_004,
		TYPE_005,
		TYPE_006,
		TYPE_007,
		TYPE_008,
		TYPE_009,
		TYPE_010,
		TYPE_011,
		TYPE_012,
		TYPE_013,
		TYPE_014,
		TYPE_015,
		TYPE_016,
		TYPE_017,
		TYPE_018,
		TYPE_019,
		TYPE_020,
		TYPE_021,
		TYPE_022,
		TYPE_023,
		TYPE_024,
		TYPE_025,
		TYPE_026,
		TYPE_027,
		TYPE_028,
		TYPE_029,
		TYPE_030,
		TYPE_031,
		TYPE_032,
		TYPE_033,
		TYPE_034,
		TYPE_035,
		TYPE_036,
		TYPE_037,
		TYPE_038,
		TYPE_039,
		TYPE_040,
		TYPE_041,
		TYPE_042,
		TYPE_043,
		TYPE_044,
		TYPE_045,
		TYPE_046,
		TYPE_047,
		TYPE_048,
		TYPE_049,
		TYPE_050,
		TYPE_051,
		TYPE_052,
		TYPE_053,
		TYPE_054,
		TYPE_055,
		TYPE_056,
		TYPE_057,
		TYPE_058,
		TYPE_059,
		TYPE_060,
		TYPE_061,
		TYPE_062,
		TYPE_063,
		TYPE_064,
		TYPE_065,
		TYPE_066,
		TYPE_067,
		TYPE_068,
		TYPE_069,
		TYPE_070,
		TYPE_071,
		TYPE_072,
		TYPE_073,
		TYPE_074,
		TYPE_075,
		TYPE_076,
		TYPE_077,
		TYPE_078,
		TYPE_079,
		TYPE_080,
		TYPE_081,
		TYPE_082,
		TYPE_083,
		TYPE_084,
		TYPE_085,
		TYPE_086,
		TYPE_087,
		TYPE_088,
		TYPE_089,
		TYPE_090,
		TYPE_091,
		TYPE_092,
		TYPE_093,
		TYPE_094,
		TYPE_095,
		TYPE_096,
		TYPE_097,
		TYPE_098,
		TYPE_099

	}
	
	/// <summary>
	/// Live music instances; null when that music is not playing.
	/// </summary>
	private GameObject bgmLobbyObj;
	private GameObject bgmIngameObj;
	
	/// <summary>
	/// Looping instances made on first play and reused afterwards.
	/// </summary>
	SoundCtl gun;
	SoundCtl boosterUp;
	SoundCtl autoCannon;

	// 백그라운드에서 다시 갔을때... 로비 BGM이면... 똑같은걸 재생시켜줌
    private int bgmLobbyIdxBackup = -1;
    /// <summary>
    /// -1 means no track is remembered, so the next play call always creates one.
    /// </summary>
    private int bgmIngameIdxBackup = -1;

	public void Vibrate()
	{
		// Vibrates only when the setting is exactly 1.
		if (PrefsMgr._Vivration == 1)
		{
			Handheld.Vibrate ();
		}
	}

    //---------------------------------
    public void Init()
    {
        // Clearing both indexes lets the next play call start a track even when it matches the
        // last one.
        bgmLobbyIdxBackup = -1;
        bgmIngameIdxBackup = -1;
    }
	
	//========================================================================================
	public void PlaySoundGun(int idx) {
		if (PrefsMgr._FX == 0) return;
		// idx is read only when the loop is first created; later calls reuse that instance
		// whatever idx they pass.
		if (gun == null) {
			GameObject soundGun = GameObject.Instantiate(Objects[idx]);
			gun = soundGun.GetComponent<SoundCtl>();
			gun.GetComponent<AudioSource>().loop = true;
		}
		
		// The isPlaying check stops repeated calls, such as one per frame, from restarting the
		// loop.
		if (gun.GetComponent<AudioSource>().isPlaying == false) {
			gun.GetComponent<AudioSource>().Play();
		}
	}

	public void PlaySoundAutoCannon(int idx) {
		if (PrefsMgr._FX == 0) return;
		// A negative idx means no auto-cannon sound, and the method returns before anything is
		// created.
		if (idx < 0) return;
		if (autoCannon == null) {
			GameObject soundAutoCannon = GameObject.Instantiate(Objects[idx]);
			autoCannon = soundAutoCannon.GetComponent<SoundCtl>();
			autoCannon.GetComponent<AudioSource>().loop = true;
		}
		
		if (autoCannon.GetComponent<AudioSource>().isPlaying == false) {
			autoCannon.GetComponent<AudioSource>().Play();
		}
	}
	public void StopSoundAutoCannon() {
        Debug.Log("PrefsMgr._FX : " + PrefsMgr._FX);
		if (autoCannon!= null) {
			if (autoCannon.GetComponent<AudioSource>().isPlaying == true) {
				autoCannon.GetComponent<AudioSource>().Stop();
			}
		}
	}
	
	public void StopSoundGun() {
		if (gun!= null) {
			if (gun.GetComponent<AudioSource>().isPlaying == true) {
				gun.GetComponent<AudioSource>().Stop();
			}
		}
	}
	
	public void PlaySoundBoosterUp() {
		if (PrefsMgr._FX == 0) return;
		if (boosterUp == null) {
			// The booster loop always uses TYPE_055.
			GameObject soundBoosterUp = GameObject.Instantiate(Objects[(int)SoundMgr.TYPE.TYPE_055]);
			boosterUp = soundBoosterUp.GetComponent<SoundCtl>();
			boosterUp.GetComponent<AudioSource>().loop = true;
		}
		
		if (boosterUp.GetComponent<AudioSource>().isPlaying == false) {
			boosterUp.GetComponent<AudioSource>().Play();
		}
	}
	
	public void StopSoundBoosterUp() {
		if (boosterUp!= null) {
			if (boosterUp.GetComponent<AudioSource>().isPlaying == true) {
				boosterUp.GetComponent<AudioSource>().Stop();
			}
		}
	}
		
	//========================================================================================
	public void PlaySoundEff(int idx) {
		if (PrefsMgr._FX == 0) return;
		// An out-of-range index is logged, not thrown. The !! test uses Unity's object truth
		// check, which skips entries that are null or destroyed.
		if (idx < Objects.Length && idx > -1) { 
			if(!!Objects[idx]) {
				GameObject.Instantiate(Objects[idx]);
			}
		} else {
			Debug.Log("Sound Create Idx Error!:::: " + idx);
		}
	}
		
	//========================================================================================
	public void StopSoundBGMLoby() {
		if (null != bgmLobbyObj) {
			GameObject.DestroyObject(bgmLobbyObj); bgmLobbyObj = null;	
		}
        // Clearing the index lets the next PlaySoundBGMLoby start a fresh track.
        bgmLobbyIdxBackup = -1;
	}
	//----------------------------------------------------
	public void PlaySoundBGMLoby() {
		if (PrefsMgr._BGM == 0) return;
		
		// Picks TYPE_000 or TYPE_001 with even odds.
		int ran = Random.Range(0, 100);
		if (ran < 50) {
			ran = (int)SoundMgr.TYPE.TYPE_000;
		} else {
			ran = (int)SoundMgr.TYPE.TYPE_001;
		}
			
		//인게임이 먼저 재생되어 있을 수 있으므로 킬시켜준다.
		if (null != bgmIngameObj) {
			GameObject.DestroyObject(bgmIngameObj);	bgmIngameObj = null;	
		}
        bgmIngameIdxBackup = -1;

		// When the pick equals the track already playing, nothing restarts and the message below
		// is logged, just as it is for an out-of-range index.
		if (ran < Objects.Length && ran > -1 && bgmLobbyIdxBackup != ran) { 
			if (null != bgmLobbyObj) {GameObject.DestroyObject(bgmLobbyObj); bgmLobbyObj = null;}
			if (!!Objects[ran]) { bgmLobbyObj = GameObject.Instantiate(Objects[ran]); }
            // The index is recorded even when the prefab entry is empty.
            bgmLobbyIdxBackup = ran;
            
		} else {
			Debug.Log("PlaySoundBGMLoby Sound Create Idx Error!::: " + ran);	
		}
	}
	
	public void StopSoundBGMIngame() {
		if (null != bgmIngameObj) {
			GameObject.DestroyObject(bgmIngameObj);	bgmIngameObj = null;	
		}
        bgmIngameIdxBackup = -1;
	}
	
	public void PlaySoundBGMIngame() {
		if (PrefsMgr._BGM == 0) return;
		
		// Picks TYPE_002 or TYPE_003 with even odds.
		int ran = Random.Range(0, 100);
		if (ran < 50) {
			ran = (int)SoundMgr.TYPE.TYPE_002;
		} else {
			ran = (int)SoundMgr.TYPE.TYPE_003;
		}

		//로비가 먼저 재생되어 있을 수 있으므로 킬시켜준다.
		if (bgmLobbyObj != null) {
			GameObject.DestroyObject(bgmLobbyObj); bgmLobbyObj = null;
		}
        bgmLobbyIdxBackup = -1;

		// Follows the same rule as the lobby: a repeat pick keeps the current track playing.
		if (ran < Objects.Length && ran > -1 && bgmIngameIdxBackup != ran) { 
			if (null != bgmIngameObj) { GameObject.DestroyObject(bgmIngameObj);	bgmIngameObj = null; }
			if (!!Objects[ran]) { bgmIngameObj = GameObject.Instantiate(Objects[ran]); }
            bgmIngameIdxBackup = ran;
		} else {
			Debug.Log("PlaySoundBGMIngame Sound Create Idx Error!::: " + ran);		
		}
	}	
}
