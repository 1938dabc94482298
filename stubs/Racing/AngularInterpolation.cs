// Stand-in for the racing package's AngularInterpolation (a Catmull-Rom curve through angles, in degrees, taking the short way round).
using UnityEngine;

public class AngularInterpolation
{
	public static readonly AngularInterpolation instance = new AngularInterpolation();

	public float[] GenerateControlPoints(float[] angles, bool closed)
	{
		int n = angles.Length;
		float[] unwrapped = new float[n];
		for (int i = 0; i < n; i++)
			unwrapped[i] = i == 0 ? angles[0] : unwrapped[i - 1] + Mathf.DeltaAngle(unwrapped[i - 1], angles[i]);
		float[] cps = new float[closed ? n + 3 : n + 2];
		cps[0] = closed ? unwrapped[0] - Mathf.DeltaAngle(unwrapped[n - 1], unwrapped[0]) : unwrapped[0];
		for (int i = 0; i < n; i++) cps[i + 1] = unwrapped[i];
		if (closed)
		{
			cps[n + 1] = unwrapped[n - 1] + Mathf.DeltaAngle(unwrapped[n - 1], unwrapped[0]);
			cps[n + 2] = cps[n + 1] + Mathf.DeltaAngle(unwrapped[0], unwrapped[1 % n]);
		}
		else cps[n + 1] = unwrapped[n - 1];
		return cps;
	}

	public float Interpolate(float[] cps, bool closed, float t)
	{
		if (cps == null || cps.Length < 4) return 0f;
		int i; float u;
		Vector3Spline.Locate(cps.Length, closed, t, out i, out u);
		float p0 = cps[i], p1 = cps[i + 1], p2 = cps[i + 2], p3 = cps[i + 3];
		return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u * u + (3f * p1 - p0 - 3f * p2 + p3) * u * u * u);
	}
}
