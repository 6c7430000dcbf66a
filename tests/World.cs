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
		NewConstant();
		Scenes.Register();
		Scenes.AddKeys();
		PrefsMgr.LoadPrefs();
		TableMgr.LoadAll();
		TableMgr.SetDefault();
	}

	/// <summary>A new Constant.Instance, as on the next start.</summary>
	public static void NewConstant()
	{
		typeof(Constant).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>The save files read back into a new Constant, as the next start would.</summary>
	public static Constant Reloaded()
	{
		NewConstant();
		TableMgr.LoadForDecrypt(false);
		return Constant.Instance;
	}

	public static void NoErrors() { Xunit.Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Error")); }

	public static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(GameObject parent, string name) where T : Component { return Child(parent, name).AddComponent<T>(); }

	/// <summary>An object that is not active yet, so its fields can be set before Awake and OnEnable.</summary>
	public static GameObject Inactive(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
