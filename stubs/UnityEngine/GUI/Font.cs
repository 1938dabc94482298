// Stand-in for Unity's Font (no glyph data: every printable character counts as present).
namespace UnityEngine
{
	public class Font : Object
	{
		public bool HasCharacter(char c) { return !char.IsControl(c); }
	}
}
