// Stand-in for Unity's Material and Shader (named properties kept as data; shaders are names only).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Shader.Find here always returns a new shader carrying the given name, whereas Unity
		/// returns null when no shader of that name can be found.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		internal object owner;
		public Shader shader;

		internal Material() { }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return textures.TryGetValue("_MainTex", out Texture t) ? t : null; } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return scales.TryGetValue("_MainTex", out Vector2 v) ? v : new Vector2(1f, 1f); } set { SetTextureScale("_MainTex", value); } }

		Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }

		internal static Material Own(Material m, object by) { return m != null && m.owner == by ? m : new Material(m ?? new Material()) { owner = by }; }
	}
}
