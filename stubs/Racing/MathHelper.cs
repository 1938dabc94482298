// Stand-in for the racing package's MathHelper (cornering physics: signed angles, turning circles and the speed a corner allows).
using UnityEngine;

public static class MathHelper
{
	// Signed degrees from one direction to another, seen along the normal: positive turns right (clockwise from above).
	public static float GetAngle(Vector3 from, Vector3 to, Vector3 normal)
	{
		Vector3 n = normal.normalized;
		Vector3 f = from - n * Vector3.Dot(from, n);
		Vector3 t = to - n * Vector3.Dot(to, n);
		float angle = Vector3.Angle(f, t);
		return Vector3.Dot(n, Vector3.Cross(f, t)) < 0f ? -angle : angle;
	}

	// Radius of the circle that leaves position along the rotation's forward and passes through destination.
	public static float GetCircleRadius(Vector3 position, Quaternion rotation, Vector3 destination)
	{
		Vector3 local = Quaternion.Inverse(rotation) * (destination - position);
		float side = Mathf.Abs(local.x);
		if (side < 0.0001f) return Mathf.Infinity;
		return (local.x * local.x + local.z * local.z) / (2f * side);
	}

	// Tightest circle at this speed before the grip gives way: r = v² / (grip·g).
	public static float GetCircleRadius(float speed, float grip, float gravity)
	{
		return speed * speed / (grip * gravity);
	}

	// The lower of the corner speed through destination (v = √(grip·g·r)) and the speed from which the car can still
	// brake to the node's limit (km/h) by then (v² = v_node² + 2·decel·g·d). In m/s.
	public static float GetMaxSpeed(Vector3 position, Quaternion rotation, Vector3 destination, float nodeMaxSpeed, float grip, float deceleration, float gravity)
	{
		float corner = Mathf.Sqrt(grip * gravity * GetCircleRadius(position, rotation, destination));
		float node = nodeMaxSpeed / 3.6f;
		float braking = Mathf.Sqrt(node * node + 2f * deceleration * gravity * Vector3.Distance(position, destination));
		return Mathf.Min(corner, braking);
	}
}
