// Stand-in for NGUI 2.x's UIInput: a click selects it; while selected it takes the host's typed text ('\b' deletes) and shows it on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool selected;

	string mText = "";
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; if (label != null) label.text = mText; }
	}

	void OnSelect(bool isSelected) { selected = isSelected; }

	void Update()
	{
		if (!selected) return;
		string typed = Host.TakeTypedText();
		if (typed == null) return;
		string t = mText;
		foreach (char c in typed)
		{
			if (c == '\b') { if (t.Length > 0) t = t.Substring(0, t.Length - 1); }
			else if (c >= ' ') t += c;
		}
		text = t;
	}
}
