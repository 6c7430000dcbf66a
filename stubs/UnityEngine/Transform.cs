// Stand-in for the Unity engine's Transform: position and rotation in a parent hierarchy (scale is
// kept but does not enter the position arithmetic).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		/// <summary>Keeps the world position and rotation.</summary>
		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Attach(p);
			position = pos;
			rotation = rot;
			EngineHost.Refresh(gameObject, true);
		}

		internal void Attach(Transform p)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void SetSiblingIndex(int index)
		{
			// A root transform keeps its place here, unlike Unity, where the index orders it among
			// the scene's root objects.
			if (_parent == null) return;
			_parent.children.Remove(this);
			_parent.children.Insert(System.Math.Min(index, _parent.children.Count), this);
		}
	}
}
