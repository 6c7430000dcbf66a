// Stand-in for the Unity engine's Resources: a text file under <app folder>/Resources is a TextAsset,
// an image file a blank Texture, a path the host registered a prefab for a GameObject that is not in
// the scene; anything else null.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}

	public class Texture : Object { }

	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".bytes", ".csv", ".json" };
		static readonly string[] imageExtensions = { ".png", ".jpg" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			Object asset = EngineHost.Prefab(path) ?? LoadFile(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return new ResourceRequest { asset = Load(path, typeof(T)), isDone = true };
		}

		static Object LoadFile(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			foreach (string ext in textExtensions)
			{
				if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) };
			}
			foreach (string ext in imageExtensions)
			{
				if (File.Exists(file + ext)) return new Texture { name = Path.GetFileName(path) };
			}
			return null;
		}
	}
}
