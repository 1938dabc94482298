// Stand-in for Unity's GUIContent (text and image of a control).
namespace UnityEngine
{
	public class GUIContent
	{
		static readonly GUIContent temp = new GUIContent();
		public string text = "";
		public Texture image;

		public GUIContent() { }
		public GUIContent(string text) { this.text = text ?? ""; }
		public GUIContent(Texture image) { this.image = image; }

		internal static GUIContent Temp(string t) { temp.text = t ?? ""; temp.image = null; return temp; }
	}
}
