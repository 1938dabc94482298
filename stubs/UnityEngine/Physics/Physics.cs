// Stand-in for Unity's Physics and RaycastHit (no physics world here: the casts and OverlapSphere test the active
// colliders' bounds, CheckSphere hits nothing).
using System;
using System.Linq;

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

		// The nearest enabled collider of an active object on a layer of the mask whose bounds, grown by the radius, the ray
		// meets (as Unity, not one the cast starts in); the normal is that of the face it meets.
		static bool Cast(Ray ray, float radius, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
			{
				Bounds b = new Bounds(c.bounds.center, c.bounds.size + Vector3.one * (2f * radius));
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !b.IntersectRay(ray, out float d) || d <= 0f || d > distance || (any && d >= hitInfo.distance)) continue;
				Vector3 p = ray.GetPoint(d), lo = b.min - p, hi = b.max - p;
				float[] gaps = { Mathf.Abs(lo.x), Mathf.Abs(hi.x), Mathf.Abs(lo.y), Mathf.Abs(hi.y), Mathf.Abs(lo.z), Mathf.Abs(hi.z) };
				Vector3 n = new[] { Vector3.left, Vector3.right, Vector3.down, Vector3.up, Vector3.back, Vector3.forward }[Array.IndexOf(gaps, gaps.Min())];
				hitInfo = new RaycastHit { collider = c, distance = d, point = p - n * radius, normal = n };
				any = true;
			}
			return any;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5) { return Cast(ray, 0f, out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{ return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{ return Cast(new Ray(origin, direction), radius, out hitInfo, distance, layerMask); }
		/// <summary>
		/// Casts only from the two end points, so bounds that lie between them but clear of both
		/// swept spheres are missed, unlike Unity's full capsule sweep.
		/// </summary>
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -5)
		{
			bool first = Cast(new Ray(point1, direction), radius, out hitInfo, distance, layerMask);
			if (Cast(new Ray(point2, direction), radius, out RaycastHit other, distance, layerMask) && (!first || other.distance < hitInfo.distance)) { hitInfo = other; return true; }
			return first;
		}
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
		/// <summary>
		/// Does nothing, unlike Unity, which stops the pair from colliding in simulation.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }
	}
}
