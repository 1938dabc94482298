// Stand-in for Unity's Mesh and MeshFilter (geometry arrays kept; normals recalculated from the triangles).
namespace UnityEngine
{
	public class Mesh : Object
	{
		internal object owner;
		/// <summary>
		/// These mesh arrays are plain fields that hand out the same array, unlike Unity, where
		/// reading vertices, normals and the rest returns a copy that changes the mesh only once
		/// assigned back.
		/// </summary>
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];

		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }

		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 face = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] += face; n[b] += face; n[c] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}

		internal Mesh Copy(object by)
		{
			Mesh m = (Mesh)CloneShallow();
			m.owner = by;
			m.vertices = (Vector3[])vertices.Clone(); m.normals = (Vector3[])normals.Clone(); m.uv = (Vector2[])uv.Clone();
			m.colors = (Color[])colors.Clone(); m.triangles = (int[])triangles.Clone();
			return m;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh
		{
			get { if (sharedMesh == null) sharedMesh = new Mesh { owner = this }; else if (sharedMesh.owner != this) sharedMesh = sharedMesh.Copy(this); return sharedMesh; }
			set { sharedMesh = value; if (value != null) value.owner = this; }
		}
	}
}
