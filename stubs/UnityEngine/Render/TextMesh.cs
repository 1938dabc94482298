// Stand-in for Unity's TextMesh (the text is kept; nothing is drawn).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
	}
}
