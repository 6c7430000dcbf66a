// Stand-ins for the Unity engine's Application, Time, Screen, SystemInfo and Handheld.
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { Korean, English, Spanish, Portuguese, Russian, French, German, Italian, Turkish, Indonesian, Japanese, Thai, Chinese, Vietnamese, Hindi, Unknown }

	public static class Application
	{
		static string _persistentDataPath = Path.Combine(System.AppContext.BaseDirectory, "persistent");

		/// <summary>The device's data folder; the host or a test may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
			set { _persistentDataPath = value; }
		}

		/// <summary>The device's language; a test may set it.</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static int targetFrameRate = -1;

		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.QueueLoad(name, false); }

		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return EngineHost.QueueLoad(name, true); }
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>A fixed frame length, scaled by timeScale.</summary>
		public static float deltaTime { get { return EngineHost.FrameTime * timeScale; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "host-" + System.Environment.MachineName; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
	}
}
