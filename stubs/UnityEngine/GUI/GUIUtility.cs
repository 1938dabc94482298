// Stand-in for Unity's GUIUtility (control ids, focus, per-control state objects, the GUI matrix rotation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FocusType { Keyboard }

	public static class GUIUtility
	{
		static readonly Dictionary<KeyValuePair<Type, int>, object> states = new Dictionary<KeyValuePair<Type, int>, object>();
		static int lastId, idFrame = -1;
		public static int hotControl, keyboardControl;
		internal static bool textFieldInput { get; set; }

		public static int GetControlID(FocusType focus)
		{
			if (idFrame != Time.frameCount) { idFrame = Time.frameCount; lastId = 0; }
			return ++lastId;
		}

		public static object GetStateObject(Type t, int controlID)
		{
			KeyValuePair<Type, int> key = new KeyValuePair<Type, int>(t, controlID);
			if (!states.TryGetValue(key, out object o) || o.GetType() != t) states[key] = o = Activator.CreateInstance(t);
			return o;
		}

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			float c = Mathf.Cos(angle * Mathf.Deg2Rad), s = Mathf.Sin(angle * Mathf.Deg2Rad);
			float tx = pivotPoint.x - c * pivotPoint.x + s * pivotPoint.y, ty = pivotPoint.y - s * pivotPoint.x - c * pivotPoint.y;
			Matrix4x4 m = GUI.matrix, r = m;
			r.m00 = c * m.m00 - s * m.m10 + tx * m.m30; r.m01 = c * m.m01 - s * m.m11 + tx * m.m31; r.m02 = c * m.m02 - s * m.m12 + tx * m.m32; r.m03 = c * m.m03 - s * m.m13 + tx * m.m33;
			r.m10 = s * m.m00 + c * m.m10 + ty * m.m30; r.m11 = s * m.m01 + c * m.m11 + ty * m.m31; r.m12 = s * m.m02 + c * m.m12 + ty * m.m32; r.m13 = s * m.m03 + c * m.m13 + ty * m.m33;
			GUI.matrix = r;
		}
	}
}
