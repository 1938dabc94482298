// Stand-in for the racing package's Vector3Spline (a Catmull-Rom spline through the racing line's points).
using UnityEngine;

public class Vector3Spline
{
	public static readonly Vector3Spline instance = new Vector3Spline();

	// The points with one extra at each end: the neighbours across the start for a closed path, the end points repeated for an open one.
	public Vector3[] GenerateControlPoints(Vector3[] points, bool closed)
	{
		int n = points.Length;
		Vector3[] cps = new Vector3[closed ? n + 3 : n + 2];
		cps[0] = closed ? points[n - 1] : points[0];
		for (int i = 0; i < n; i++) cps[i + 1] = points[i];
		if (closed) { cps[n + 1] = points[0]; cps[n + 2] = points[1 % n]; }
		else cps[n + 1] = points[n - 1];
		return cps;
	}

	// t in 0..1 over the whole path (wrapped when closed, clamped when open); segment is the index of the span, u the place in it.
	public static void Locate(int controlPoints, bool closed, float t, out int segment, out float u)
	{
		int segments = Mathf.Max(controlPoints - 3, 1);
		t = closed ? t - Mathf.Floor(t) : Mathf.Clamp01(t);
		float s = t * segments;
		segment = Mathf.Min((int)s, segments - 1);
		u = s - segment;
	}

	public Vector3 Interpolate(Vector3[] cps, bool closed, float t)
	{
		int i; float u;
		Locate(cps.Length, closed, t, out i, out u);
		Vector3 p0 = cps[i], p1 = cps[i + 1], p2 = cps[i + 2], p3 = cps[i + 3];
		return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u * u + (3f * p1 - p0 - 3f * p2 + p3) * u * u * u);
	}

	Vector3 Tangent(Vector3[] cps, bool closed, float t)
	{
		int i; float u;
		Locate(cps.Length, closed, t, out i, out u);
		Vector3 p0 = cps[i], p1 = cps[i + 1], p2 = cps[i + 2], p3 = cps[i + 3];
		Vector3 tangent = 0.5f * ((p2 - p0) + 2f * (2f * p0 - 5f * p1 + 4f * p2 - p3) * u + 3f * (3f * p1 - p0 - 3f * p2 + p3) * u * u);
		return tangent == Vector3.zero ? p2 - p1 : tangent;
	}

	public float GetDistance(Vector3[] cps, bool closed, float from, float to)
	{
		int steps = Mathf.Max(1, (int)(Mathf.Abs(to - from) * (cps.Length - 3) * 20));
		float length = 0f;
		Vector3 previous = Interpolate(cps, closed, from);
		for (int k = 1; k <= steps; k++)
		{
			Vector3 point = Interpolate(cps, closed, from + (to - from) * k / steps);
			length += Vector3.Distance(previous, point);
			previous = point;
		}
		return length;
	}

	// Facing along the path, rolled by the banking angle (degrees).
	public Quaternion InterpolateRotation(Vector3[] cps, float[] bankingCps, bool closed, float t)
	{
		Vector3 forward = Tangent(cps, closed, t);
		if (forward == Vector3.zero) forward = Vector3.forward;
		return Quaternion.LookRotation(forward) * Quaternion.Euler(0f, 0f, AngularInterpolation.instance.Interpolate(bankingCps, closed, t));
	}
}
