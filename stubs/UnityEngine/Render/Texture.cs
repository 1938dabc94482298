// Stand-in for Unity's Texture and Texture2D (real pixels kept in memory, clear by default; nothing is uploaded).
namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		readonly int w, h;
		Color[] pixels;

		Texture2D() { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; }

		public override int width { get { return w; } }
		public override int height { get { return h; } }

		public Color GetPixel(int x, int y) { return pixels == null ? new Color(0f, 0f, 0f, 0f) : pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h) return;
			if (pixels == null) pixels = new Color[w * h];
			pixels[y * w + x] = color;
		}
		public void Apply() { }
		/// <summary>
		/// ReadPixels does nothing in this stub, whereas Unity copies pixels from the screen into
		/// the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
	}
}
