// Stand-in for NGUI 2.x's UILabel with this project's mFixArabic switch (keeps the text; draws nothing, but records what it shows in the host's screen).
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	public bool mFixArabic = true;
	public UIFont font;
	public Effect effectStyle = Effect.None;
	public bool password;
	public int lineWidth;
	public int maxLineCount;

	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }

	void OnGUI() { Host.RecordControl("label", mText, new Rect()); }
}
