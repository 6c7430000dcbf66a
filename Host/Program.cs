/*
 * Drives the game without an engine through EngineHost. Scene builders from Scenes are registered
 * before any scene is loaded, and then the logo and loading scenes are loaded in that order. If
 * GameMgr does not report loading complete within the limit of 3000 passed to RunUntil, Main lists
 * the logged errors and returns 1. Otherwise it prints the built mission through TagMgr's statics
 * and EngineHost.Objects, runs five seconds unpaused, quits and returns 0.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts the first scene, then the loading scene, runs frames until the
/// mission is built, prints what the game built, lifts the pause as the mission's start button
/// would, runs a few seconds and quits.
/// </summary>
public static class Program
{
	public static int Main()
	{
		EngineHost.Echo = false;
		Scenes.Register();
		EngineHost.LoadScene(LoadingMgr.SCENE_LOGO);
		EngineHost.LoadScene(Scenes.Loading);

		// The null check keeps the flag from being read before TagMgr.GameMgr has been set.
		if (!EngineHost.RunUntil(() => TagMgr.GameMgr != null && TagMgr.GameMgr.bLoadingCpmplete, 3000))
		{
			Console.WriteLine("The mission did not load:");
			foreach (string line in EngineHost.Logs.Where(l => l.StartsWith("Error"))) Console.WriteLine("  " + line);
			return 1;
		}

		// The selected slot maps to a position in the mission table, and the printed Index is that
		// row's own Index value, which can differ from the position.
		int mission = EpisodeCtl.CurrentMissionIdx();
		Console.WriteLine("Mission {0} (table row {1}), difficulty {2}, time limit {3}s",
			TableMgr.mission[mission].Index, mission, TagMgr.SpotCtl.missionMode, TagMgr.SpotCtl.LimitedTime);
		Console.WriteLine("Terrain: " + TagMgr.TerrainCtl.name + " at " + TagMgr.TerrainCtl.transform.position);
		Console.WriteLine("Skybox: " + Named("SkyBox_").FirstOrDefault()?.name);
		Console.WriteLine("Spots kept:");
		foreach (Spot spot in TagMgr.SpotCtl.GetSpots())
		{
			// A spawnTime of -1 marks a spot with no timed spawning, so only the other spots get
			// the spawn suffix.
			Console.WriteLine("  {0}: type {1}, index {2}, at {3}{4}", spot.name, spot.type, spot.index, spot.transform.position,
				spot.spawnTime != -1 ? ", spawns every " + spot.spawnTime + "s up to " + spot.spawnMax : "");
		}
		PrintNPCs("NPCs created:");
		foreach (GameObject item in Named("DropItem_")) Console.WriteLine("Drop item: " + item.name + " at " + item.transform.position);
		Console.WriteLine("Fighter: {0} at {1}", TagMgr.AirplaneCtl.name, TagMgr.AirplaneCtl.transform.position);
		Console.WriteLine("Music: " + string.Join(", ", EngineHost.Objects.Where(o => o.GetComponent<SoundCtl>() != null).Select(o => o.name)));

		// The mission's start button.
		TagMgr.GameMgr.isPause	= false;
		// Both the pause flag and the time scale are cleared, so the frames below advance game
		// time.
		Time.timeScale			= 1f;
		// 5 * 60 frames are reported as five seconds, which assumes sixty frames a second.
		EngineHost.Frames(5 * 60);
		PrintNPCs("After 5 seconds:");

		EngineHost.Quit();
		// After Quit, null singletons and the analytics flag show what quitting released.
		Console.WriteLine("Quit: managers released: {0}, analytics session open: {1}",
			TagMgr.SoundMgr == null && TagMgr.NPCMgr == null, GoogleAnalyticsManager.Instance.googleAnalytics.sessionOpen);
		return 0;
	}

	static GameObject[] Named(string prefix)
	{
		// Prefab objects are named after their path's file name, such as SkyBox_00, so a prefix
		// match finds them.
		return EngineHost.Objects.Where(o => o.name.StartsWith(prefix)).ToArray();
	}

	static void PrintNPCs(string title)
	{
		Console.WriteLine(title);
		foreach (GameObject npc in EngineHost.Objects.Where(o => o.GetComponent<NPCCtl>() != null))
		{
			Console.WriteLine("  {0} at {1}", npc.name, npc.transform.position);
		}
	}
}
