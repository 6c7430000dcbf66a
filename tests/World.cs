using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A fresh device for each test: the engine reset, an empty data folder, the host's scenes and
/// prefabs, its KeyManager, the tables loaded and a new player set by SetDefault.
/// </summary>
public static class World
{
	public static void Fresh()
	{
		EngineHost.Reset();
		EngineHost.Echo = false;
		EngineHost.Seed(1);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Application.systemLanguage = SystemLanguage.English;
		typeof(Constant).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Scenes.Register();
		Scenes.AddKeys();
		PrefsMgr.LoadPrefs();
		TableMgr.LoadAll();
		TableMgr.SetDefault();
	}

	/// <summary>An object that is not active yet, so its fields can be set before Awake and OnEnable.</summary>
	public static GameObject Inactive(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
