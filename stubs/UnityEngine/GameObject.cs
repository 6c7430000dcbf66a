// Stand-in for the Unity engine's GameObject: a named, tagged object holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keep;
		// False for the templates that the host builds as prefabs: they are never in the scene.
		internal readonly bool inScene;

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			inScene = EngineHost.Created(this);
		}

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			EngineHost.Refresh(this, true);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Refresh(this, false);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
			{
				if (c is T t) list.Add(t);
			}
			foreach (Transform child in go.transform.children)
			{
				Collect(child.gameObject, list, includeInactive);
			}
		}

		/// <summary>Calls the named method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			// An object with no method of that name is passed over without a word, unlike Unity,
			// whose default RequireReceiver logs an error.
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour b && !b.destroyed) EngineHost.Call(b, methodName, value);
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.objects)
			{
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		internal override void OnDestroyNow()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.OnDestroyNow();
			foreach (Component c in components.ToArray()) c.OnDestroyNow();
			transform.Attach(null);
			destroyed = true;
			EngineHost.objects.Remove(this);
		}
	}
}
