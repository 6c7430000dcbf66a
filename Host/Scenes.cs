/*
 * Builds every scene and prefab the game loads by name, in code and with blank art. Register maps
 * each scene name to a builder and each Resources path to a factory. Prefab wraps an optional fill
 * action so that each factory call makes a new GameObject named after its file. Builders create
 * objects and components and fill the inspector fields the game's scripts read. Child parents a
 * new object and places it in world space.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// What the engine's scene and prefab files hold, built in code with blank placeholder art: the
/// objects, components and inspector values that the game's scripts need.
/// </summary>
public static class Scenes
{
	public const string Loading		= "LoadingScene";
	public const string DataKey		= "fighter-table-data-key";
	public const string TableKey	= "fighter-save-file-key";

	public static void Register()
	{
		EngineHost.RegisterScene(LoadingMgr.SCENE_LOGO, BuildFirst);
		EngineHost.RegisterScene(Loading, BuildLoading);
		EngineHost.RegisterScene(LoadingMgr.SCENE_GAME, BuildGame);
		EngineHost.RegisterScene("GameUIScene", BuildGameUI);
		EngineHost.RegisterScene("SkyBoxMgr", BuildSkyBox);
		EngineHost.RegisterScene(LoadingMgr.SCENE_MENU, BuildMainUI);

		// Suffixes 0 and 1 give two of each per-mission set, such as Terrain_00 and Terrain_01.
		foreach (int i in new[] { 0, 1 })
		{
			Prefab("Prefabs/Terrain/Terrain_0" + i, go => {
				// TagMgr.isTerrain tests for this tag.
				go.tag = "Terrain";
				go.AddComponent<TerrainCtl>();
				go.AddComponent<Collider>();
				go.transform.position = new Vector3(0f, 10f, 0f);
			});
			Prefab("Prefabs/Spot/Spot_0" + i, BuildSpots);
			// A null fill leaves an empty object that carries only its name.
			Prefab("Prefabs/SkyBox/SkyBox_0" + i, null);
		}
		for (int i = 0; i < 5; ++i)
		{
			// These are NPC_00 to NPC_04, each given a speed of 20 in place of NPCCtl's default of
			// 10.
			Prefab("Prefabs/NPC/NPC_0" + i, go => go.AddComponent<NPCCtl>().speed = 20f);
		}
		foreach (int i in new[] { 0, 1, 2, 8, 9 })
		{
			Prefab("Prefabs/Airplane/Airplane_0" + i, go => go.AddComponent<AirplaneCtl>());
		}
		foreach (int i in new[] { 0, 1, 2, 3, 4, 5, 6, 55 })
		{
			// {0:000} pads the index to three digits, so 55 gives Sound_055 and 0 gives Sound_000.
			Prefab(string.Format("Prefabs/Sound/Sound_{0:000}", i), go => {
				go.AddComponent<SoundCtl>();
				// The AudioSource sits beside SoundCtl, because SoundMgr plays the prefab's
				// AudioSource.
				go.AddComponent<AudioSource>();
			});
		}
		Prefab("Prefabs/DropItem/DropItem_00", null);
		Prefab("Prefabs/Effect/Effect_00", null);
		Prefab("Prefabs/Bullet/Bullet_00", null);
	}

	static void Prefab(string path, System.Action<GameObject> fill)
	{
		EngineHost.RegisterPrefab(path, () => {
			// Path.GetFileName turns "Prefabs/NPC/NPC_03" into "NPC_03".
			var go = new GameObject(Path.GetFileName(path));
			if (fill != null) fill(go);
			return go;
		});
	}

	static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		// The parent is set first and the position is in world space, so the given coordinates
		// hold whatever the parent's transform is.
		go.transform.position = position;
		return go;
	}

	/// <summary>The KeyManager as the loading scene holds it: its keys and a new player's start values.</summary>
	public static KeyManager AddKeys()
	{
		KeyManager keys				= new GameObject("KeyManager").AddComponent<KeyManager>();
		keys._DataKey				= DataKey;
		keys._TableKey				= TableKey;
		keys._Start					= new[] { 0, 5000, 500 };
		keys._Network				= new[] { "localhost" };
		keys._Num					= 0;
		return keys;
	}

	/// <summary>
	/// The game's first scene, loaded once a run before the loading scene: the analytics and ad
	/// managers, which keep themselves from then on.
	/// </summary>
	static void BuildFirst()
	{
		var analytics				= new GameObject("GoogleAnalyticsManager");
		// This assigns the tracker child to the analytics component, as an inspector link would.
		analytics.AddComponent<GoogleAnalyticsManager>().googleAnalytics
			= Child(analytics, "GoogleAnalyticsV4", Vector3.zero).AddComponent<GoogleAnalyticsV4>();

		new GameObject("SupersonicManager").AddComponent<SupersonicManager>();
	}

	/// <summary>The loading scene, entered before every mission.</summary>
	static void BuildLoading()
	{
		AddKeys();

		var loading					= new GameObject("Loading");
		// The bar is a sibling of the LoadingMgr object and reaches it through loadingBar.
		Transform bar				= Child(loading, "LoadingBar", Vector3.zero).transform;
		Child(loading, "LoadingMgr", Vector3.zero).AddComponent<LoadingMgr>().loadingBar = bar;
	}

	static void BuildGame()
	{
		new GameObject("GameMgr").AddComponent<GameMgr>();
		new GameObject("Camera").AddComponent<CameraCtl>();
	}

	static void BuildGameUI()
	{
		GameUIMgr ui				= new GameObject("GameUIMgr").AddComponent<GameUIMgr>();
		ui.reward					= Child(ui.gameObject, "Reward", Vector3.zero);
		ui.reward.AddComponent<ChooseReward>();

		var map						= new GameObject("Map");
		// Map.Init later sets this UITexture's mainTexture.
		map.AddComponent<Map>()._Texture = map.AddComponent<UITexture>();
	}

	static void BuildSkyBox()
	{
		// With these two entries, SkyBoxMgr.Create accepts only 0 and 1. Any other index logs an
		// error and returns null.
		new GameObject("SkyBoxMgr").AddComponent<SkyBoxMgr>().skyboxes = new[] {
			(GameObject)Resources.Load("Prefabs/SkyBox/SkyBox_00"),
			(GameObject)Resources.Load("Prefabs/SkyBox/SkyBox_01"),
		};
	}

	static void BuildMainUI()
	{
		MainUIMgr ui				= new GameObject("MainUIMgr").AddComponent<MainUIMgr>();
		ui._Popup					= Child(ui.gameObject, "Popup", Vector3.zero);
		ui._PopupLabel				= ui._Popup.AddComponent<UILabel>();
		// The label is added before the popup is deactivated, so CreatePopup can fill its text and
		// show it.
		ui._Popup.SetActive(false);
		ui._MissionInfo				= Child(ui.gameObject, "MissionInfo", Vector3.zero);
		ui._MissionInfo.SetActive(false);
	}

	/// <summary>
	/// A mission's spot set: the start point, NPCs standing and walking a path, a timed spawn, a drop
	/// item found on the ground, and spots kept for other difficulties.
	/// </summary>
	static void BuildSpots(GameObject root)
	{
		SpotCtl spots				= root.AddComponent<SpotCtl>();
		// The limits are 180, 150 and 120 seconds for normal, hard and extreme.
		spots.NormalLimitedTime		= 180f;
		spots.HardLimitedTime		= 150f;
		spots.ExtremeLimitedTime	= 120f;

		MovePosition first			= Child(root, "Path_0", new Vector3(0f, 30f, 200f)).AddComponent<MovePosition>();
		// Path_1's next is never set, so an NPC walking from Path_0 goes idle on reaching Path_1.
		first.next					= Child(root, "Path_1", new Vector3(0f, 500f, 300f)).AddComponent<MovePosition>();
		first.next._FindGround		= true;

		AddSpot(root, "Start", 0, 0, new Vector3(0f, 100f, -200f), true, true, true);
		AddSpot(root, "Tank", 1, 0, new Vector3(-50f, 30f, 150f), true, true, true).movePosition = first;
		// Truck is flagged for normal only.
		AddSpot(root, "Truck", 1, 1, new Vector3(50f, 30f, 250f), true, false, false);
		Spot reinforcements			= AddSpot(root, "Reinforcements", 1, 0, new Vector3(0f, 30f, 100f), true, true, true);
		reinforcements.movePosition	= first;
		// A spawnTime of 2 and a spawnMax of 3 print as "spawns every 2s up to 3".
		reinforcements.spawnTime	= 2f;
		reinforcements.spawnMax		= 3;
		AddSpot(root, "Crate", 3, 0, new Vector3(20f, 500f, 50f), true, true, true)._FindGround = true;
		// Bunker is flagged for hard and extreme only, and Ace, below, for extreme only.
		AddSpot(root, "Bunker", 1, 2, new Vector3(-100f, 30f, 300f), false, true, true);
		AddSpot(root, "Ace", 1, 2, new Vector3(100f, 200f, 400f), false, false, true);
	}

	static Spot AddSpot(GameObject root, string name, int type, int index, Vector3 position, bool normal, bool hard, bool extreme)
	{
		// Child places the object before the Spot component is added.
		Spot spot					= Child(root, name, position).AddComponent<Spot>();
		spot.type					= type;
		spot.index					= index;
		spot.normal					= normal;
		spot.hard					= hard;
		spot.extreme				= extreme;
		return spot;
	}
}
