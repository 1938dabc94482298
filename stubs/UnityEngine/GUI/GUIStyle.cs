// Stand-in for Unity's GUIStyle and RectOffset (plain text metrics from the font size; drawing only records).
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public int fontSize;
		public RectOffset padding = new RectOffset();
		public Vector2 contentOffset;

		float Size { get { return fontSize > 0 ? fontSize : 13; } }
		float CharWidth { get { return Size * 0.6f; } }
		public float lineHeight { get { return Size * 1.2f; } }

		public static implicit operator GUIStyle(string styleName)
		{
			GUISkin s = GUI.skin;
			foreach (GUIStyle st in new[] { s.label, s.button, s.box, s.textField, s.textArea, s.toggle })
				if (st != null && st.name == styleName) return st;
			if (s.customStyles != null)
				foreach (GUIStyle st in s.customStyles)
					if (st != null && st.name == styleName) return st;
			return new GUIStyle { name = styleName };
		}

		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			return new Vector2(longest * CharWidth + padding.left + padding.right, lines.Length * lineHeight + padding.top + padding.bottom);
		}

		public Vector2 GetCursorPixelPosition(Rect position, GUIContent content, int cursorStringIndex)
		{
			string before = (content.text ?? "").Substring(0, Mathf.Clamp(cursorStringIndex, 0, (content.text ?? "").Length));
			int line = before.Split('\n').Length - 1;
			int column = before.Length - before.LastIndexOf('\n') - 1;
			return new Vector2(position.x + padding.left + contentOffset.x + column * CharWidth, position.y + padding.top + contentOffset.y + line * lineHeight);
		}

		internal int GetCursorStringIndex(Rect position, GUIContent content, Vector2 cursorPixelPosition)
		{
			string[] lines = (content.text ?? "").Split('\n');
			int line = Mathf.Clamp((int)((cursorPixelPosition.y - position.y - padding.top - contentOffset.y) / lineHeight), 0, lines.Length - 1);
			int column = Mathf.Clamp(Mathf.RoundToInt((cursorPixelPosition.x - position.x - padding.left - contentOffset.x) / CharWidth), 0, lines[line].Length);
			int index = column;
			for (int i = 0; i < line; i++) index += lines[i].Length + 1;
			return index;
		}

		public void Draw(Rect position, GUIContent content, int controlID, bool on) { GUI.Record("label", content.text, position); }
		public void DrawWithTextSelection(Rect position, GUIContent content, int controlID, int firstSelectedCharacter, int lastSelectedCharacter) { GUI.Record("textfield", content.text, position); }
		/// <summary>
		/// Empty here; Unity draws the text caret.
		/// </summary>
		public void DrawCursor(Rect position, GUIContent content, int controlID, int character) { }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public Rect Remove(Rect rect) { return new Rect(rect.x + left, rect.y + top, rect.width - left - right, rect.height - top - bottom); }
	}
}
