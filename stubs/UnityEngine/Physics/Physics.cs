// Stand-in for Unity's Physics and RaycastHit (no physics world here: Raycast, Linecast and OverlapSphere test the active
// colliders' bounds, the other queries hit nothing).
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static float minPenetrationForPenalty = 0.01f;

		// The nearest enabled collider of an active object on a layer of the mask whose bounds the ray meets (as Unity, not one
		// the ray starts in).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (GameObject g in Host.SceneObjects())
				if (g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
					foreach (Component c in g.components)
						if (c is Collider col && col && col.Raycast(ray, out RaycastHit h, distance) && h.distance > 0f && (!any || h.distance < hitInfo.distance)) { hitInfo = h; any = true; }
			return any;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{ return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{ hitInfo = default(RaycastHit); return false; }
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{ hitInfo = default(RaycastHit); return false; }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = -5)
		{ return Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask); }
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = -5) { return false; }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			return Array.FindAll((Collider[])Object.FindObjectsOfType(typeof(Collider)), c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0
				&& (Closest(c.bounds, position) - position).sqrMagnitude <= radius * radius);
		}
		static Vector3 Closest(Bounds b, Vector3 p)
		{
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }
	}
}
