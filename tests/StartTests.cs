/*
 * Runs the start-up path end to end: the loading scene reads the save, adds pending grants, loads
 * the managers and opens the game scene, where the chosen mission is built and waits paused. Each
 * test starts from the constructor's pick of group 1, episode 0 and slot 0 at difficulty 0, and
 * runs frames until GameMgr reports bLoadingCpmplete. The other tests check parts of that path on
 * their own: timed spawns, placing on terrain, NPC paths and bad resource rows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game starts in its loading scene, loads the save and the managers, opens the game
/// scene and builds the chosen mission there.
/// </summary>
public class StartTests
{
	/// <summary>
	/// xUnit creates a new StartTests for each test, so every test starts from this pick.
	/// </summary>
	public StartTests()
	{
		World.Fresh();
		TagMgr._MissionTest		= false;
		MainUIMgr.isTutorial	= false;
		MainPivot.selectIdx		= 0;
		PickMission(0);
	}

	/// <summary>The lobby's choice: episode 0 of group 1, mission slot 0 at the difficulty given.</summary>
	static void PickMission(int difficulty)
	{
		Constant.Instance.userGroup		= 1;
		EpisodeCtl.selectIdx			= 0;
		DifficultyBtn.DifficultyLevel	= difficulty;
		// Called after the group, episode and difficulty are set, so the mission list matches
		// them; CurrentMissionIdx then differs by difficulty.
		EpisodeCtl.SetMissionUpdate();
		MissionInfoCtl.mSelectIdx		= 0;
	}

	static void StartGame()
	{
		EngineHost.LoadScene(Scenes.Loading);
		Assert.True(EngineHost.RunUntil(() => TagMgr.GameMgr != null && TagMgr.GameMgr.bLoadingCpmplete, 3000));
	}

	static GameObject[] With<T>() where T : Component
	{
		return EngineHost.Objects.Where(o => o.GetComponent<T>() != null).ToArray();
	}

	static GameObject[] Named(string name)
	{
		return EngineHost.Objects.Where(o => o.name == name).ToArray();
	}

	static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.01f; }

	[Fact]
	public void LoadingSceneReadsTheSaveAppliesGrantsLoadsManagersAndOpensTheGameScene()
	{
		// Saves 12345 M, then zeroes it in memory, so the value after loading can only come from
		// the save.
		Constant.Instance.userM.Self	= 12345;
		TableMgr.SaveForEncrypt(true);
		Constant.Instance.userM.Self	= 0;
		// Pending grants; the asserts expect 100 more M and 2 of item 3: 12345 + 100 = 12445.
		Constant.Instance.userItemCSNum	= "0|3";
		Constant.Instance.userItemCS	= "100|2";

		EngineHost.LoadScene(Scenes.Loading);
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_GAME, 3000));

		// The saved M, not the default 5000, plus the grants, which are cleared and saved.
		Assert.Equal(12445, Constant.Instance.userM.Self);
		Assert.Equal(2, Constant.Instance.userItems[3]);
		Assert.Equal(string.Empty, Constant.Instance.userItemCSNum + Constant.Instance.userItemCS);
		// Loading again shows the sum and the cleared grants were written back to the save.
		Constant.Instance.userM.Self	= 0;
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(12445, Constant.Instance.userM.Self);

		Assert.True(TagMgr.SoundMgr != null && TagMgr.SkyBoxMgr != null && TagMgr.AirplaneMgr != null && TagMgr.EtcMgr != null);
		Assert.True(TagMgr.EffectMgr != null && TagMgr.DropItemMgr != null && TagMgr.BulletMgr != null);
		// The managers have rows loaded, not only exist.
		Assert.True(TagMgr.SoundMgr.Objects[2] != null && TagMgr.AirplaneMgr.Objects[0] != null);
		// The loading screen outlives the scene change until the mission is built.
		Assert.True(TagMgr.LoadingMgr != null);
		Assert.Single(Named("Loading"));
	}

	/// <summary>
	/// Each case gives the difficulty, the mission row it picks, the time limit, the sorted spot
	/// names, the standing NPC and its x and z. Difficulty 0 picks row 0 and difficulty 2 picks row
	/// 2.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 180f, new[] { "Crate", "Reinforcements", "Start", "Tank", "Truck" }, "NPC_01(Clone)", 50f, 250f)]
	[InlineData(1, 2, 150f, new[] { "Bunker", "Crate", "Reinforcements", "Start", "Tank" }, "NPC_02(Clone)", -100f, 300f)]
	public void GameSceneBuildsTheMissionOfTheChosenDifficultyAndWaitsPaused(int difficulty, int row, float limit,
		string[] spots, string standing, float x, float z)
	{
		PickMission(difficulty);
		Assert.Equal(row, EpisodeCtl.CurrentMissionIdx());
		// Zeroed, so the 5000 seen later is a new player's start value.
		Constant.Instance.userM.Self	= 0;

		StartGame();

		// Without a save the loading scene gives a new player's start values.
		Assert.Equal(5000, Constant.Instance.userM.Self);
		Assert.Equal("Terrain_00(Clone)", TagMgr.TerrainCtl.name);
		Assert.Single(Named("SkyBox_00(Clone)"));
		Assert.Equal((SpotCtl.MISSIONMODE)difficulty, TagMgr.SpotCtl.missionMode);
		Assert.Equal(limit, TagMgr.SpotCtl.LimitedTime);
		// Sorted, so the order in which spots are made does not matter.
		Assert.Equal(spots, TagMgr.SpotCtl.GetSpots().Select(s => s.name).OrderBy(n => n));

		// The timed spot waits; the walking tank has its path, the other NPC stands at its spot.
		GameObject[] npcs = With<NPCCtl>();
		Assert.Equal(new[] { "NPC_00(Clone)", standing }, npcs.Select(o => o.name).OrderBy(n => n));
		Spot tankSpot = TagMgr.SpotCtl.GetSpots().First(s => s.name == "Tank");
		Assert.Same(tankSpot.movePosition, npcs.First(o => o.name == "NPC_00(Clone)").GetComponent<NPCCtl>().nextMovePos);
		Assert.True(Near(new Vector3(x, 30f, z), npcs.First(o => o.name == standing).transform.position));

		GameObject drop = Assert.Single(Named("DropItem_00(Clone)"));
		Assert.True(Near(new Vector3(20f, 10f, 50f), drop.transform.position));
		Assert.Equal("Airplane_00(Clone)", TagMgr.AirplaneCtl.name);
		Assert.True(Near(new Vector3(0f, 100f, -200f), TagMgr.AirplaneCtl.transform.position));
		Assert.True(Near(new Vector3(0f, 100f, -200f), TagMgr.CameraCtl.transform.position));

		Assert.True(TagMgr.GameUIMgr != null);
		Assert.True(TagMgr.Map._Texture.mainTexture != null);
		GameObject bgm = Assert.Single(With<SoundCtl>());
		Assert.Contains(bgm.name, new[] { "Sound_002(Clone)", "Sound_003(Clone)" });

		// The mission waits with time stopped, paused and with the loading screen gone.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(TagMgr.GameMgr.isPause);
		Assert.True(TagMgr.LoadingMgr == null);
		Assert.Empty(Named("Loading"));
		Assert.Equal(LoadingMgr.SCENE_GAME, Application.loadedLevelName);
	}

	[Fact]
	public void AfterALandingTheLobbyPicksTheNextMissionWithItsFighterMusicAndOneSetOfServices()
	{
		// With this seed both missions pick the same in-game track.
		EngineHost.Seed(1);
		EngineHost.LoadScene(LoadingMgr.SCENE_LOGO);
		StartGame();
		// Landing returns to the menu; the extra frame lets the lobby start before the next pick.
		TagMgr.GameUIMgr.InGame_GoLanding();
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_MENU, 10));
		EngineHost.Frame();

		// Fighter 2 and mission slot 1 for the second flight.
		MainPivot.selectIdx			= 2;
		MissionInfoCtl.mSelectIdx	= 1;
		StartGame();

		Assert.Equal("Airplane_02(Clone)", TagMgr.AirplaneCtl.name);
		Assert.Equal(1, EpisodeCtl.CurrentMissionIdx());
		GameObject bgm = Assert.Single(With<SoundCtl>());
		Assert.Contains(bgm.name, new[] { "Sound_002(Clone)", "Sound_003(Clone)" });
		// The second start does not add a second set of services.
		Assert.Single(With<SupersonicManager>());
		Assert.Single(With<GoogleAnalyticsManager>());
	}

	[Fact]
	public void TimedSpotSpawnsEverySpawnTimeOnlyWhileRunningAndStopsAtSpawnMax()
	{
		StartGame();
		int before = With<NPCCtl>().Length;
		// Time runs but the game is paused: no spawns.
		Time.timeScale			= 1f;
		EngineHost.Frames(300);
		Assert.Equal(before, With<NPCCtl>().Length);

		TagMgr.GameMgr.isPause	= false;
		var spawnFrames = new System.Collections.Generic.List<int>();
		// Records the frame of each rise in the NPC count over 600 frames.
		for (int frame = 1, count = before; frame <= 600; ++frame)
		{
			EngineHost.Frame();
			int now = With<NPCCtl>().Length;
			if (now > count) spawnFrames.Add(frame);
			count = now;
		}

		// Only three spawns in 600 frames: the spot stops at its maximum.
		Assert.Equal(3, spawnFrames.Count);
		Assert.Equal(before + 3, With<NPCCtl>().Length);
		// 2 s apart at 60 frames a second (a frame more or less as the timer crosses zero).
		for (int i = 0; i < 3; ++i) Assert.InRange(spawnFrames[i] - (i == 0 ? 0 : spawnFrames[i - 1]), 119, 122);
	}

	[Fact]
	public void SpotsAndPathPointsFindTheTerrainBelowThemOrKeepTheirPlace()
	{
		// A plain collider above the terrain, which placement must ignore.
		GameObject roof = new GameObject("Roof");
		roof.AddComponent<Collider>();
		roof.transform.position = new Vector3(0f, 50f, 0f);

		T Place<T>(bool findGround) where T : Component
		{
			GameObject go = World.Inactive(typeof(T).Name);
			// Starts at y 500, above both colliders, so ground below can be found.
			go.transform.position = new Vector3(5f, 500f, 7f);
			T c = go.AddComponent<T>();
			if (c is Spot spot) spot._FindGround = findGround;
			if (c is MovePosition point) point._FindGround = findGround;
			go.SetActive(true);
			return c;
		}

		// No terrain: a collider that is not terrain does not count.
		Assert.True(Near(new Vector3(5f, 500f, 7f), Place<Spot>(true).transform.position));
		Assert.True(Near(new Vector3(5f, 500f, 7f), Place<MovePosition>(true).transform.position));

		GameObject terrain = new GameObject("Terrain");
		terrain.tag = "Terrain";
		terrain.AddComponent<Collider>();
		terrain.transform.position = new Vector3(0f, 10f, 0f);

		// With a Terrain-tagged collider at y 10 both drop to it; with _FindGround off the spot
		// keeps its place.
		Assert.True(Near(new Vector3(5f, 10f, 7f), Place<Spot>(true).transform.position));
		Assert.True(Near(new Vector3(5f, 10f, 7f), Place<MovePosition>(true).transform.position));
		Assert.True(Near(new Vector3(5f, 500f, 7f), Place<Spot>(false).transform.position));
	}

	[Fact]
	public void NPCWalksItsPathPointByPointAndStopsAtTheEnd()
	{
		MovePosition first	= new GameObject("Path_0").AddComponent<MovePosition>();
		first.transform.position = new Vector3(0f, 0f, 30f);
		first.next			= new GameObject("Path_1").AddComponent<MovePosition>();
		first.next.transform.position = new Vector3(40f, 0f, 30f);
		Vector3 end			= first.next.transform.position;

		NPCCtl npc			= new GameObject("NPC").AddComponent<NPCCtl>();
		// At 60 frames a second, 80 frames move up to 80 units: enough for the 30 to the first
		// point and 40 more to the second.
		npc.speed			= 60f;
		npc.nextMovePos		= first;
		npc.SetState(NPCCtl.STATE.MOVE);

		bool passedFirst = false;
		for (int i = 0; i < 80; ++i)
		{
			EngineHost.Frame();
			passedFirst |= Near(first.transform.position, npc.transform.position);
		}

		Assert.True(passedFirst);
		Assert.True(Near(end, npc.transform.position));
		// At the end nextMovePos is cleared, and further frames leave the NPC in place.
		Assert.True(npc.nextMovePos == null);
		EngineHost.Frames(10);
		Assert.True(Near(end, npc.transform.position));
	}

	[Fact]
	public void CreatingAMissingOrEmptyResourceRowLogsAndGivesNull()
	{
		StartGame();
		int objects = EngineHost.Objects.Length;

		// Row 5 and row 3 lie past their lists and -1 is below them; each call returns null, logs
		// its error and adds no object.
		Assert.True(TagMgr.NPCMgr.Create(5) == null);
		Assert.True(TagMgr.AirplaneMgr.Create(3) == null);
		Assert.True(TagMgr.NPCMgr.Create(-1, Vector3.zero, Quaternion.identity) == null);

		Assert.Contains("Error: [error] NPCMgr : Index Out Of Range(5)", EngineHost.Logs);
		Assert.Contains("Error: [error] AirplaneMgr : Index Out Of Range(3)", EngineHost.Logs);
		Assert.Contains("Error: [error] NPCMgr : Index Out Of Range or null reference(-1)", EngineHost.Logs);
		Assert.Equal(objects, EngineHost.Objects.Length);
	}
}
