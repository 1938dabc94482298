// Stand-in for Unity's GUIElement, GUIText and GUITexture (screen rects computed from the transform; nothing is drawn).
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return new Rect(); }
		public bool HitTest(Vector3 screenPosition) { return enabled && GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Material material = new Material();
		public Vector2 pixelOffset;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			// Width and height come from a default style's fixed per-character metrics, not the
			// font; Unity measures the real glyphs.
			GUIStyle metrics = new GUIStyle();
			Vector2 size = metrics.CalcSize(new GUIContent(text));
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, size.x, size.y);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}
}
