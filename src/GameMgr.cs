/*
 * Builds a playable mission once the game scene starts. Start registers the object in TagMgr and
 * runs the Loading coroutine. That coroutine loads any missing manager singletons, then finds or
 * creates the terrain, skybox, spot layout, player aircraft and camera placement for the current
 * mission. It then additively loads the game UI scene, tears down the loading screen and starts
 * background music. The steps are spread over frames with WaitForEndOfFrame, and bLoadingCpmplete
 * turns true only at the end, after which time is frozen with timeScale 0.
 */
using UnityEngine;
using System.Collections;

public class GameMgr : MonoBehaviour
{
	GameObject	terrainCtlObj;
	GameObject	spotCtlObj;
	GameObject	airplaneCtlObj;
	Transform	startPoint;

	[System.NonSerialized] public
	bool        bLoadingCpmplete        = false;
	[System.NonSerialized] public
	bool		isPause					= true;

	public int missionIndexTest = -1;
	public int fighterIndexTest = -1;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		Application.targetFrameRate = 60;

		// In debug builds or tutorial mode, a missionIndexTest other than -1 is written into the
		// mission slot at index 0, and that slot is made the selected one.
		if (Debug.isDebugBuild || MainUIMgr.isTutorial)
		{
			if (missionIndexTest != -1) {
				MissionInfoCtl.mSelectIdx = 0;
				EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = missionIndexTest;
			}
		}
		
		TagMgr.GameMgr = this;
		StartCoroutine(Loading());
	}

	IEnumerator Loading()
	{
		bLoadingCpmplete	= false;

		//-----------------------------------
		//		No Dontdestroy Manager
		//-----------------------------------
		TableMgr.LoadAll();

		// Each manager is loaded only when TagMgr has no instance yet, so a manager that survived
		// from an earlier scene is reused.
		if(TagMgr.TerrainMgr == null)
		{ yield return StartCoroutine(SingletonGO2<TerrainMgr>.LoadManager(false)); }
		
		if(TagMgr.SpotMgr == null)
		{ yield return StartCoroutine(SingletonGO2<SpotMgr>.LoadManager(false)); }

		if(TagMgr.SoundMgr == null)
		{ yield return StartCoroutine(SingletonGO2<SoundMgr>.LoadManager(true)); }

		if(TagMgr.SkyBoxMgr == null)
		{ yield return StartCoroutine(SingletonGO<SkyBoxMgr>.LoadManager()); }
		
		if(TagMgr.NPCMgr == null)
		{ yield return StartCoroutine(SingletonGO2<NPCMgr>.LoadManager(false)); }

		if(TagMgr.EtcMgr == null)
		{ yield return StartCoroutine(SingletonGO2<EtcMgr>.LoadManager(true)); }
		
		if(TagMgr.EffectMgr == null)
		{ yield return StartCoroutine(SingletonGO2<EffectMgr>.LoadManager(true)); }
		
		if(TagMgr.DropItemMgr == null)
		{ yield return StartCoroutine(SingletonGO2<DropItemMgr>.LoadManager(true)); }

		if(TagMgr.BulletMgr == null)
		{ yield return StartCoroutine(SingletonGO2<BulletMgr>.LoadManager(true)); }
			
		if(TagMgr.AirplaneMgr == null)
		{ yield return StartCoroutine(SingletonGO2<AirplaneMgr>.LoadManager(true)); }

		// NPCMgr and DropItemMgr are initialised after every manager exists and before the spot
		// loop spawns NPCs and drop items through them.
		TagMgr.NPCMgr.Init();
		yield return new WaitForEndOfFrame();
		
		TagMgr.DropItemMgr.Init();
		//-----------------------------------

		terrainCtlObj = GameObject.FindGameObjectWithTag("TerrainCtl");
		
		// An object tagged TerrainCtl that is already in the scene is used as is; otherwise the
		// terrain index comes from the current mission's table row.
		if(terrainCtlObj == null)
		{
			int terrainIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Terrain;

			terrainCtlObj		= TagMgr.TerrainMgr.Create(terrainIdx);
			TagMgr.TerrainCtl	= terrainCtlObj.GetComponent<TerrainCtl>();
		}

		yield return new WaitForEndOfFrame();

		// The skybox is optional: it is created only when the current mission index lies within
		// the mission table and its Mission_skybox is not negative.
		if(EpisodeCtl.CurrentMissionIdx() > -1 && EpisodeCtl.CurrentMissionIdx() < TableMgr.mission.Count && TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_skybox > -1)
		{
			TagMgr.SkyBoxMgr.Create(TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_skybox);
		}
		
		yield return new WaitForEndOfFrame();

		spotCtlObj = GameObject.FindGameObjectWithTag("SpotCtl");
		
		if(spotCtlObj == null)
		{
			int spotIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Spot;
			
			spotCtlObj = TagMgr.SpotMgr.Create(spotIdx);
		}
		
		TagMgr.SpotCtl = spotCtlObj.GetComponent<SpotCtl>();
		
		Spot[]  spots    = TagMgr.SpotCtl.GetSpots();

        //-------------------------------------------------------------
        // Spot
		//-------------------------------------------------------------
        if(spots != null)
		{
			for(int i = 0; i < spots.Length; i++)
			{
				if(Debug.isDebugBuild)
				{
					Debug.Log("TYPE: " +spots[i].type);
					Debug.Log("INDEX: " +spots[i].index);
				}

                // Only spots with spawnTime -1 are handled here; a spot with any other spawnTime
                // is skipped.
                if (spots[i].spawnTime != -1)
                    continue;

				// Spot type 1 spawns an NPC, type 0 marks the player start (the last such spot
				// wins) and type 3 places a drop item. Other types are ignored.
				if(spots[i].type == 1)
				{
					GameObject obj = TagMgr.NPCMgr.Create(spots[i].index, spots[i].transform.position, spots[i].transform.rotation);
					if(obj != null)
					{
						NPCCtl npc = obj.GetComponent<NPCCtl>();
                        // A spot with a movePosition hands it to the NPC and switches the NPC to
                        // MOVE; otherwise no state is set here.
                        if (null != spots[i].movePosition)
                        {
                            // NPC는 이 값을 이용해서 이동
                            npc.nextMovePos = spots[i].movePosition;
                            npc.SetState(NPCCtl.STATE.MOVE);
                        }
					}
					else
					{
						Debug.Log("NPC CREATE ERRER!!");
					}
				}
				else if(spots[i].type == 0)
				{
					startPoint = spots[i].transform;
				}
				else if(spots[i].type == 3)
				{
					TagMgr.DropItemMgr.Create(spots[i].index, spots[i].transform.position, spots[i].transform.rotation);
				}
				
			}
		}
        //-------------------------------------------------------------


		yield return new WaitForEndOfFrame();

		// Placing the aircraft needs startPoint, so this step comes after the spot loop. A
		// fighterIndexTest other than -1 replaces MainPivot.selectIdx.
		airplaneCtlObj = GameObject.FindGameObjectWithTag("AirplaneCtl");
		if(airplaneCtlObj == null)
		{
			if (fighterIndexTest != -1)
			{
				airplaneCtlObj = TagMgr.AirplaneMgr.Create(fighterIndexTest);
			}
			else
			{
				airplaneCtlObj = TagMgr.AirplaneMgr.Create(MainPivot.selectIdx);
				Debug.Log("MainPivot.selectIdx: " + MainPivot.selectIdx);
			}
			
			TagMgr.AirplaneCtl   = airplaneCtlObj.GetComponent<AirplaneCtl>();
            TagMgr.AirplaneCtl.SetPosRot(startPoint);
        }
        else
        {
            TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();
            TagMgr.AirplaneCtl.SetPosRot(startPoint);
        }

		yield return new WaitForEndOfFrame();
		// The camera is placed after the aircraft, at the same start point.
		TagMgr.CameraCtl.SetPosRot(startPoint);


		yield return new WaitForEndOfFrame();

		// The UI scene is added on top of the game scene rather than replacing it, and the loop
		// yields each frame until loading finishes.
		AsyncOperation async = Application.LoadLevelAdditiveAsync("GameUIScene");
		
		// Update while loading
		while (!async.isDone)
		{ yield return true; }

		yield return new WaitForEndOfFrame();

		if(TagMgr.LoadingMgr != null)
		{ 
			// LoadingMgr.Start kept the loading screen's parent object alive across the scene
			// change. It is destroyed here and the TagMgr reference is cleared.
			DestroyObject(TagMgr.LoadingMgr.transform.parent.gameObject);

			TagMgr.LoadingMgr = null;
			yield return new WaitForEndOfFrame();
		}

		TagMgr.NPCMgr.SetCheckResult(EpisodeCtl.CurrentMissionIdx());

		yield return new WaitForEndOfFrame();

		TagMgr.Map.Init();

		yield return new WaitForEndOfFrame();
		
		TagMgr.SoundMgr.PlaySoundBGMIngame();

		yield return new WaitForEndOfFrame();

		bLoadingCpmplete                = true;

		if(Debug.isDebugBuild)
		{ Debug.Log("Loading() End"); }
		
		// The mission starts frozen: timeScale 0 stops time-scaled updates until other code sets
		// it again.
		Time.timeScale                  = 0;
	}
}
