// Stand-in for the Unity engine's Object: the base of everything the engine owns. A destroyed object
// compares equal to null and is false as a bool, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			// Destroys at once, so the object compares equal to null straight after this call,
			// unlike Unity, which delays the actual destruction until after the current Update
			// loop.
			obj.OnDestroyNow();
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		internal virtual void OnDestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }

		// Copies the object with its children and components; fields that point inside the copied
		// hierarchy are pointed at the copies, as the engine does.
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			// An original that is neither a GameObject nor a Component fails this cast, unlike
			// Unity, whose Instantiate also clones assets and other plain Objects.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyObject(source, null, map);
			foreach (var pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			EngineHost.Refresh(copy, true);
			return map[original];
		}

		static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelfValue = source.activeSelf;
			Transform t = copy.transform, s = source.transform;
			if (parent != null) t.Attach(parent);
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			map[source] = copy;
			map[s] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in s.children)
			{
				CopyObject(child.gameObject, t, map);
			}
			return copy;
		}

		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				// Copies every instance field, public or private, unlike Unity, whose Instantiate
				// carries over only serialized fields.
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(copy, Remap(f.GetValue(source), map));
				}
			}
			if (source is Behaviour b) ((Behaviour)copy).enabledValue = b.enabledValue;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array)
			{
				var clone = (Array)array.Clone();
				for (int i = 0; i < clone.Length; ++i) clone.SetValue(Remap(clone.GetValue(i), map), i);
				return clone;
			}
			return value;
		}
	}
}
