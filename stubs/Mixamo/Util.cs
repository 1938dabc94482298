// Stand-in for Mixamo's Util cross-fade helpers (a weight moves toward 1 or 0 over the given seconds).
using UnityEngine;

namespace Mixamo
{
	public static class Util
	{
		public static float CrossFadeUp(float weight, float time) { return Mathf.Clamp01(time <= 0f ? 1f : weight + Time.deltaTime / time); }
		public static float CrossFadeDown(float weight, float time) { return Mathf.Clamp01(time <= 0f ? 0f : weight - Time.deltaTime / time); }
	}
}
