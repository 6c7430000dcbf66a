// Stand-ins for the Unity engine's Debug and Random: the log goes to the console and to
// EngineHost.Logs; Random draws from one generator that EngineHost.Seed can seed.
namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { EngineHost.Write("", message); }
		public static void LogWarning(object message) { EngineHost.Write("Warning: ", message); }
		public static void LogError(object message) { EngineHost.Write("Error: ", message); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		/// <summary>min included, max excluded; min where the range is empty.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>min included, max excluded but for rounding to float.</summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
}
