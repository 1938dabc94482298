// Stand-in for Unity's GUI (records controls instead of drawing).
using System;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin currentSkin;
		public static GUISkin skin { get { return currentSkin ?? (currentSkin = new GUISkin()); } set { currentSkin = value; } }
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool changed;
		static string nextControlName, focusedControl;

		static string TextOf(GUIContent c) { return c.text != "" || c.image == null ? c.text : c.image.name; }
		static string TextOf(Texture t) { return t != null ? t.name : ""; }
		internal static bool Record(string kind, string text, Rect r) { return Host.RecordControl(kind, text ?? "", r); }

		public static void Label(Rect r, string text) { Record("label", text, r); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("label", text, r); }
		public static void Label(Rect r, Texture image) { Record("label", TextOf(image), r); }

		public static bool Button(Rect r, string text) { return Record("button", text, r); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Record("button", text, r); }

		public static void Box(Rect r, string text) { Record("box", text, r); }
		public static void Box(Rect r, GUIContent content) { Record("box", TextOf(content), r); }

		public static bool Toggle(Rect r, bool value, string text)
		{
			if (!Record("toggle", text, r)) return value;
			changed = true;
			return !value;
		}

		internal static string Typed(string kind, Rect r, string text, int maxLength)
		{
			string typed = Host.TakeTypedText();
			if (typed != null)
			{
				text = (text ?? "") + typed;
				if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
				changed = true;
			}
			Record(kind, text, r);
			return text;
		}
		public static string TextField(Rect r, string text) { return Typed("textfield", r, text, -1); }
		public static string TextField(Rect r, string text, int maxLength) { return Typed("textfield", r, text, maxLength); }
		public static string TextArea(Rect r, string text) { return Typed("textarea", r, text, -1); }

		// A click on the slider sets the value at the clicked point.
		public static float HorizontalSlider(Rect r, float value, float leftValue, float rightValue)
		{
			Vector2? at = Host.ClickPoint;
			if (!Record("slider", value.ToString(), r) || at == null) return value;
			changed = true;
			return Mathf.Lerp(leftValue, rightValue, (at.Value.x - r.x) / r.width);
		}

		public static int SelectionGrid(Rect r, int selected, Texture[] images, int xCount)
		{
			int rows = (images.Length + xCount - 1) / Math.Max(xCount, 1);
			float w = r.width / xCount, h = r.height / Math.Max(rows, 1);
			for (int i = 0; i < images.Length; i++)
				if (Record("button", TextOf(images[i]), new Rect(r.x + i % xCount * w, r.y + i / xCount * h, w, h)) && i != selected)
				{
					selected = i;
					changed = true;
				}
			return selected;
		}

		public static void DrawTexture(Rect r, Texture image) { Record("texture", TextOf(image), r); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode scaleMode) { Record("texture", TextOf(image), r); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("texture", TextOf(image), r); }

		/// <summary>
		/// Does nothing here; in Unity, controls inside a group are placed relative to the group's
		/// rect, so recorded rects stay in screen space.
		/// </summary>
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }
		/// <summary>
		/// The scroll position comes back unchanged; Unity's scroll view can change it from user
		/// input.
		/// </summary>
		public static Vector2 BeginScrollView(Rect r, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void DragWindow(Rect r) { }

		public static void SetNextControlName(string name) { nextControlName = name; }
		/// <summary>
		/// Only stores the name; no control's focus changes, unlike Unity.
		/// </summary>
		public static void FocusControl(string name) { focusedControl = name; }
	}
}
