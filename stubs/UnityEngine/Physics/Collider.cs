// Stand-in for Unity's Collider and PhysicMaterial (shape kept for bounds and its own Raycast; no simulation).
using System;

namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;

		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.zero; } }

		// World-space box around the shape: its local box scaled, turned and moved with the transform.
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 e = Vector3.Scale(LocalSize, t.lossyScale) * 0.5f;
				Quaternion q = t.rotation;
				Vector3 ax = q * new Vector3(e.x, 0f, 0f), ay = q * new Vector3(0f, e.y, 0f), az = q * new Vector3(0f, 0f, e.z);
				Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(t.position + q * Vector3.Scale(LocalCenter, t.lossyScale), ext * 2f);
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float d;
			if (!enabled || !bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
			hitInfo.collider = this; hitInfo.distance = d; hitInfo.point = ray.GetPoint(d);
			return true;
		}
	}
}
