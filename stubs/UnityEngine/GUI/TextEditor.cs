// Stand-in for Unity's TextEditor (caret and selection editing of a text field's content).
namespace UnityEngine
{
	public class TextEditor
	{
		public enum DblClickSnapping : byte { WORDS, PARAGRAPHS }

		public GUIContent content = new GUIContent();
		public GUIStyle style = new GUIStyle();
		public Rect position;
		public int pos, selectPos, controlID;
		public bool multiline;
		public Vector2 scrollOffset, graphicalCursorPos;
		string backup;
		DblClickSnapping snapping;
		bool dragWholeWords;

		int Length { get { return content.text.Length; } }
		int IndexAt(Vector2 p) { return style.GetCursorStringIndex(position, content, p + scrollOffset); }
		static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }

		public void SaveBackup() { backup = content.text; }
		public void ClampPos() { pos = Mathf.Clamp(pos, 0, Length); selectPos = Mathf.Clamp(selectPos, 0, Length); }
		public void MoveCursorToPosition(Vector2 cursorPosition) { selectPos = pos = IndexAt(cursorPosition); }
		public void SelectToPosition(Vector2 cursorPosition) { pos = IndexAt(cursorPosition); }
		/// <summary>
		/// Only stored; no selection code here reads it, whereas Unity uses it to snap a
		/// double-click selection.
		/// </summary>
		public void DblClickSnap(DblClickSnapping snapping) { this.snapping = snapping; }
		public void MouseDragSelectsWholeWords(bool on) { dragWholeWords = on; }

		public void SelectCurrentWord()
		{
			string t = content.text;
			selectPos = pos;
			while (selectPos > 0 && IsWordChar(t[selectPos - 1])) selectPos--;
			while (pos < t.Length && IsWordChar(t[pos])) pos++;
		}

		public void SelectCurrentParagraph()
		{
			string t = content.text;
			selectPos = pos > 0 ? t.LastIndexOf('\n', pos - 1) + 1 : 0;
			pos = t.IndexOf('\n', pos);
			if (pos < 0) pos = t.Length;
		}

		public void ReplaceSelection(string replace)
		{
			int from = Mathf.Min(pos, selectPos), to = Mathf.Max(pos, selectPos);
			content.text = content.text.Substring(0, from) + replace + content.text.Substring(to);
			selectPos = pos = from + replace.Length;
		}

		public void Insert(char c) { ReplaceSelection(c.ToString()); }

		public bool HandleKeyEvent(Event e)
		{
			// Only Backspace, LeftArrow and RightArrow are handled and any other key returns
			// false, while Unity's TextEditor also handles keys such as Delete, Home and End.
			if (e.keyCode == KeyCode.Backspace)
			{
				if (pos == selectPos && pos > 0) selectPos = pos - 1;
				ReplaceSelection("");
			}
			else if (e.keyCode == KeyCode.LeftArrow) selectPos = pos = Mathf.Max(Mathf.Min(pos, selectPos) - (pos == selectPos ? 1 : 0), 0);
			else if (e.keyCode == KeyCode.RightArrow) selectPos = pos = Mathf.Min(Mathf.Max(pos, selectPos) + (pos == selectPos ? 1 : 0), Length);
			else return false;
			return true;
		}
	}
}
