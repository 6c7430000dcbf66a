// Stand-in for the Unity engine's Physics: a ray straight down hits each active object that carries a
// Collider, at that object's height.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
		{
			var hits = new List<RaycastHit>();
			if (direction.x != 0f || direction.z != 0f || direction.y >= 0f) return hits.ToArray();
			foreach (GameObject go in EngineHost.objects)
			{
				float height = go.transform.position.y;
				if (go.activeInHierarchy && go.GetComponent<Collider>() != null && height <= origin.y)
				{
					hits.Add(new RaycastHit { transform = go.transform, point = new Vector3(origin.x, height, origin.z) });
				}
			}
			return hits.OrderByDescending(h => h.point.y).ToArray();
		}
	}
}
