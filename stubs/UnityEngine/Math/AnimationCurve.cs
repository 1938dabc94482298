// Stand-in for Unity's AnimationCurve and Keyframe (real Hermite evaluation between keys).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;

		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
	}

	public class AnimationCurve
	{
		List<Keyframe> list = new List<Keyframe>();

		public Keyframe[] keys { get { return list.ToArray(); } }
		public int length { get { return list.Count; } }

		// Adds a key at its place in time and smooths the tangents of it and its neighbours.
		public int AddKey(float time, float value)
		{
			int i = list.FindIndex(k => k.time >= time);
			if (i >= 0 && list[i].time == time) return -1;
			if (i < 0) i = list.Count;
			list.Insert(i, new Keyframe(time, value));
			for (int j = Math.Max(0, i - 1); j <= Math.Min(list.Count - 1, i + 1); j++)
			{
				Keyframe a = list[Math.Max(0, j - 1)], b = list[Math.Min(list.Count - 1, j + 1)], k = list[j];
				k.inTangent = k.outTangent = b.time > a.time ? (b.value - a.value) / (b.time - a.time) : 0f;
				list[j] = k;
			}
			return i;
		}

		public float Evaluate(float time)
		{
			if (list.Count == 0) return 0f;
			if (time <= list[0].time) return list[0].value;
			if (time >= list[list.Count - 1].time) return list[list.Count - 1].value;
			int i = list.FindIndex(k => k.time > time);
			Keyframe a = list[i - 1], b = list[i];
			float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
	}
}
