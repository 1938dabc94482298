// Stand-in for Unity's Renderer family (no drawing; materials, meshes and line points are kept as state).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared = { new Material() };
		public bool enabled { get; set; } = true;

		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { shared = new[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); } }
		public Material material
		{
			get { if (shared.Length == 0) shared = new Material[1]; return shared[0] = Material.Own(shared[0], this); }
			set { sharedMaterial = value; }
		}
		public Material[] materials
		{
			get { for (int i = 0; i < shared.Length; i++) shared[i] = Material.Own(shared[i], this); return (Material[])shared.Clone(); }
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public bool useWorldSpace = true;

		public void SetVertexCount(int count) { System.Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}
}
