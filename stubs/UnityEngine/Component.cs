// Stand-ins for the Unity engine's Component, Behaviour and MonoBehaviour. The frame loop in EngineHost
// calls Awake, OnEnable, Start, Update, LateUpdate and OnDisable on them, as the engine does.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		/// <summary>
		/// Sends OnDisable but never OnDestroy, unlike Unity, which also calls OnDestroy on a
		/// behaviour that had awoken.
		/// </summary>
		internal override void OnDestroyNow()
		{
			if (this is Behaviour b && b.enabledCalled)
			{
				b.enabledCalled = false;
				if (b is MonoBehaviour m) EngineHost.Call(m, "OnDisable", null);
			}
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool awoken, enabledCalled, started;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				EngineHost.Refresh(gameObject, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine
	{
		internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object wait;
		internal bool done;
		internal int steppedFrame = -1;
	}

	public sealed class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays; isPlaying stays true until Stop, unlike Unity, where it turns false once
		/// a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Marks an object that Physics.RaycastAll can hit.</summary>
	public class Collider : Component { }

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
