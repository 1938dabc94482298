// Stand-in for Unity's Terrain and TerrainData: the splat map is a plain array of layer weights.
namespace UnityEngine
{
	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
		public static Terrain activeTerrain { get { return (Terrain)FindObjectOfType(typeof(Terrain)); } }
	}
	public class SplatPrototype { public Texture texture; }
	public class TerrainData : Object
	{
		public Vector3 size = new Vector3(100f, 100f, 100f);
		public int alphamapWidth = 1, alphamapHeight = 1;
		public SplatPrototype[] splatPrototypes = { new SplatPrototype() };
		public float[,,] alphamaps = new float[1, 1, 1];
		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			int layers = alphamaps.GetLength(2);
			float[,,] part = new float[height, width, layers];
			// Coordinates past the map edge are clamped to the nearest edge sample here; Unity
			// rejects an out-of-range area instead.
			for (int j = 0; j < height; j++) for (int i = 0; i < width; i++) for (int n = 0; n < layers; n++)
				part[j, i, n] = alphamaps[Mathf.Clamp(y + j, 0, alphamaps.GetLength(0) - 1), Mathf.Clamp(x + i, 0, alphamaps.GetLength(1) - 1), n];
			return part;
		}
	}
}
