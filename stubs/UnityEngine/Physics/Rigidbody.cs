// Stand-in for Unity's Rigidbody, ForceMode and RigidbodyInterpolation (keeps its values; forces change velocity plainly, no simulation).
using System;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
		public bool useGravity = true, isKinematic;
		public RigidbodyInterpolation interpolation;
		bool sleeping;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }

		// Force: F/m over one fixed step; Acceleration: a over one fixed step; Impulse: F/m; VelocityChange: as given.
		static Vector3 Change(Vector3 f, ForceMode mode, float mass)
		{
			switch (mode)
			{
				case ForceMode.Force: return f / mass * Time.fixedDeltaTime;
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / mass;
				default: return f;
			}
		}
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			velocity += Change(force, mode, mass); sleeping = false;
		}
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			// Torque is divided by mass here, where Unity uses the inertia tensor, so angular
			// results differ from Unity's even for the same input.
			angularVelocity += Change(torque, mode, mass); sleeping = false;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.TransformDirection(torque), mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - transform.TransformPoint(centerOfMass), force), mode);
		}
		// Pushes away from the centre (lowered by upwardsModifier), fading linearly to nothing at the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			float dist = Vector3.Distance(position, explosionPosition);
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = position - (explosionPosition - Vector3.up * upwardsModifier);
			AddForce(dir.normalized * explosionForce * falloff, mode);
		}
	}
}
