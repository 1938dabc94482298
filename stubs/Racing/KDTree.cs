// Stand-in for the racing package's KDTree (a 3-d tree over points: the index of the nearest point).
using System;
using UnityEngine;

public class KDTree
{
	KDTree lo, hi;
	int index, axis;
	Vector3[] points;

	public static KDTree MakeFromPoints(Vector3[] points)
	{
		int[] indices = new int[points.Length];
		for (int i = 0; i < indices.Length; i++) indices[i] = i;
		return Build(points, indices, 0, indices.Length, 0);
	}

	static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

	static KDTree Build(Vector3[] points, int[] indices, int start, int end, int depth)
	{
		if (start >= end) return null;
		int axis = depth % 3;
		Array.Sort(indices, start, end - start, System.Collections.Generic.Comparer<int>.Create((a, b) => Axis(points[a], axis).CompareTo(Axis(points[b], axis))));
		int mid = (start + end) / 2;
		KDTree node = new KDTree { points = points, index = indices[mid], axis = axis };
		node.lo = Build(points, indices, start, mid, depth + 1);
		node.hi = Build(points, indices, mid + 1, end, depth + 1);
		return node;
	}

	public int FindNearest(Vector3 point)
	{
		int best = -1;
		float bestSqr = float.MaxValue;
		Search(point, ref best, ref bestSqr);
		return best;
	}

	void Search(Vector3 point, ref int best, ref float bestSqr)
	{
		float sqr = (points[index] - point).sqrMagnitude;
		if (sqr < bestSqr) { bestSqr = sqr; best = index; }
		float d = Axis(point, axis) - Axis(points[index], axis);
		KDTree near = d < 0 ? lo : hi, far = d < 0 ? hi : lo;
		if (near != null) near.Search(point, ref best, ref bestSqr);
		if (far != null && d * d < bestSqr) far.Search(point, ref best, ref bestSqr);
	}
}
