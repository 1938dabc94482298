// Stand-in for Unity's GUILayout (records controls with an empty rect, no layout is done).
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("label", text, new Rect()); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("label", text, new Rect()); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Record("box", text, new Rect()); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("box", text, new Rect()); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Record("button", text, new Rect()); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Record("button", text, new Rect()); }
		/// <summary>
		/// Recorded as a plain button, so it answers just as Button does; Unity's RepeatButton
		/// keeps returning true for as long as it is held down.
		/// </summary>
		public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUI.Record("button", text, new Rect()); }
		public static bool RepeatButton(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Record("button", text, new Rect()); }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options)
		{
			if (!GUI.Record("toggle", text, new Rect())) return value;
			GUI.changed = true;
			return !value;
		}

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			GUI.Record("window", text, screenRect);
			func(id);
			return screenRect;
		}
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style, params GUILayoutOption[] options) { return Window(id, screenRect, func, text, options); }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		/// <summary>
		/// Returns an empty option; the expand flag is dropped.
		/// </summary>
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
	}

	public sealed class GUILayoutOption { }

	public static class GUILayoutUtility
	{
		public static Rect GetRect(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			Vector2 size = style.CalcSize(content);
			return new Rect(0, 0, size.x, size.y);
		}
	}
}
