// Stand-in for the Unity engine's PlayerPrefs: kept in a file in persistentDataPath, so that they
// outlive a restart, as on a phone.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Read()
		{
			return File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
				: new Dictionary<string, string>();
		}

		// Each value is kept with its kind: "i:", "f:" or "s:".
		static void Write(string key, string value)
		{
			var prefs = Read();
			prefs[key] = value;
			// Writes the file on every Set, unlike Unity, which keeps changes in memory until
			// PlayerPrefs.Save or application quit.
			File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}

		static string Get(string key, string kind)
		{
			return Read().TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(2) : null;
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }

		public static void SetInt(string key, int value) { Write(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Write(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Write(key, "s:" + value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, "i:");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v = Get(key, "f:");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, "s:") ?? defaultValue;
		}
	}
}
