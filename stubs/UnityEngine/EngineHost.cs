// Not part of the engine's API: the small static class through which the host example and the tests
// play the engine's part. They register scenes and prefabs by name, start a scene, run frames, pause
// and quit. A frame calls Start, Update, steps the coroutines, calls LateUpdate, then finishes the
// scene loads asked for during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>The length of one frame in seconds, before Time.timeScale.</summary>
		public const float FrameTime = 1f / 60f;

		/// <summary>Everything Debug wrote since the last Reset.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Whether Debug also writes to the console.</summary>
		public static bool Echo = true;
		static int frameCount;
		/// <summary>The objects in the scene, for the host to show what the game built.</summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		static readonly Queue<(string name, bool additive, AsyncOperation op)> loads = new Queue<(string, bool, AsyncOperation)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static List<GameObject> pending = new List<GameObject>();
		static int buildingScene, buildingPrefab;

		/// <summary>Registers the code that builds a scene's objects, as the scene file would hold them.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Registers the code that builds the prefab that Resources.Load(path) gives.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			prefabs[path] = build;
			templates.Remove(path);
		}

		/// <summary>Loads a scene at once, as the engine loads the first scene.</summary>
		public static void LoadScene(string name) { Load(name, false); }

		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		public static void Frame()
		{
			++frameCount;
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started && IsLive(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			Started("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.steppedFrame != frameCount && Ready(c.wait)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			Started("LateUpdate");
			while (loads.Count > 0)
			{
				var load = loads.Dequeue();
				Load(load.name, load.additive);
				load.op.isDone = true;
			}
		}

		// Sends the message to each live behaviour whose Start has run.
		static void Started(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.started && IsLive(b)) Call(b, message, null);
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; ++i) Frame();
		}

		/// <summary>Runs frames until the condition holds; false if it still does not after maxFrames.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !condition(); ++i) Frame();
			return condition();
		}

		/// <summary>Sends OnApplicationPause to every behaviour, as the engine does when the app goes to the background.</summary>
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		/// <summary>Sends OnApplicationQuit to every behaviour, as the engine does when the app quits.</summary>
		public static void Quit() { Broadcast("OnApplicationQuit", null); }

		/// <summary>Drops every object, coroutine, scene and prefab, without calling the scripts.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			scenes.Clear();
			prefabs.Clear();
			templates.Clear();
			loads.Clear();
			pending.Clear();
			Logs.Clear();
			frameCount = 0;
			Time.timeScale = 1f;
			Application.loadedLevelName = string.Empty;
			Event.current = null;
		}

		static void Broadcast(string message, object value)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour b && !b.destroyed && go.activeInHierarchy) Call(b, message, value);
				}
			}
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b && IsLive(b)) list.Add(b);
				}
			}
			return list;
		}

		static bool IsLive(Behaviour b) { return !b.destroyed && b.enabledValue && b.gameObject.activeInHierarchy; }

		internal static bool Created(GameObject go)
		{
			if (buildingPrefab > 0) return false;
			objects.Add(go);
			return true;
		}

		/// <summary>Calls Awake, OnEnable and OnDisable where an object's state asks for them.</summary>
		internal static void Refresh(GameObject go, bool recursive)
		{
			if (!go.inScene || go.destroyed) return;
			if (buildingScene > 0)
			{
				if (!pending.Contains(go)) pending.Add(go);
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Behaviour b)) continue;
				if (!b.awoken && go.activeInHierarchy)
				{
					b.awoken = true;
					if (b is MonoBehaviour m) Call(m, "Awake", null);
				}
				bool live = IsLive(b) && b.awoken;
				if (live != b.enabledCalled)
				{
					b.enabledCalled = live;
					if (b is MonoBehaviour m) Call(m, live ? "OnEnable" : "OnDisable", null);
				}
			}
			if (!recursive) return;
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject, true);
		}

		/// <summary>Calls a message method of any visibility, as the engine does; an exception is logged.</summary>
		internal static void Call(MonoBehaviour b, string name, object value)
		{
			if (b.destroyed) return;
			MethodInfo method = Find(b.GetType(), name, value != null);
			if (method == null && value != null) method = Find(b.GetType(), name, false);
			if (method == null) return;
			try
			{
				object result = method.Invoke(b, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string name, bool withValue)
		{
			if (methods.TryGetValue((type, name, withValue), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == (withValue ? 1 : 0)) { found = m; break; }
				}
			}
			return methods[(type, name, withValue)] = found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		// Runs a coroutine to its next wait; a nested IEnumerator runs inside it.
		static void Step(Coroutine c)
		{
			c.steppedFrame = frameCount;
			try
			{
				while (c.stack.Count > 0)
				{
					IEnumerator top = c.stack.Peek();
					if (!top.MoveNext())
					{
						c.stack.Pop();
						continue;
					}
					if (top.Current is IEnumerator nested)
					{
						c.stack.Push(nested);
						continue;
					}
					c.wait = top.Current;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			c.done = true;
		}

		static bool Ready(object wait)
		{
			if (wait is AsyncOperation op) return op.isDone;
			if (wait is Coroutine c) return c.done;
			return true;
		}

		internal static AsyncOperation QueueLoad(string name, bool additive)
		{
			var op = new AsyncOperation();
			loads.Enqueue((name, additive, op));
			return op;
		}

		static void Load(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.destroyed && go.transform.parent == null && !go.keep) Object.Destroy(go);
				}
				Application.loadedLevelName = name;
			}
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' is not registered");
				return;
			}
			++buildingScene;
			try { build(); }
			finally { --buildingScene; }
			List<GameObject> built = pending;
			pending = new List<GameObject>();
			foreach (GameObject go in built) Refresh(go, false);
		}

		internal static GameObject Prefab(string path)
		{
			if (templates.TryGetValue(path, out GameObject t)) return t;
			if (!prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
			++buildingPrefab;
			try { t = build(); }
			finally { --buildingPrefab; }
			return templates[path] = t;
		}

		internal static void Write(string prefix, object message)
		{
			string line = prefix + message;
			Logs.Add(line);
			if (Echo) Console.WriteLine(line);
		}
	}
}
