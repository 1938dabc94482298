/*
 * Builds a flat ribbon mesh along the path formed by this object's children, in edit mode as well
 * as play mode. When no MeshFilter exists, Start creates one, along with a MeshRenderer that uses
 * a 2x2 four-colour texture. Update then calls generateMesh, which rebuilds the ribbon only when
 * the total path length or the width has changed since the last build.
 */
using UnityEngine;

[ExecuteInEditMode]
public class wayPointsPathMesh : MonoBehaviour {

	/// <summary>
	/// Half-width: vertices sit this far out on each side of the path.
	/// </summary>
	public float width = 1.0f;

	private float lastPathLength;

	private float lastPathWidth;

	public Color color1 = Color.blue;
	public Color color2 = Color.red;
	public Color color3 =  Color.black;
	public Color color4 =  Color.white;
	// Use this for initialization
	void Start () {


		if (GetComponent<MeshFilter>() == null){
			
			Mesh mesh = new Mesh();
			mesh.name = "testMesh";
			mesh.Clear();
			
			MeshFilter mf = (MeshFilter)gameObject.AddComponent(typeof(MeshFilter));
			mf.mesh = mesh;
			
			MeshRenderer renderer = (MeshRenderer)gameObject.AddComponent(typeof(MeshRenderer));

			// The four pixels hold the four colours. The mesh's U runs across the ribbon and its V
			// runs along it.
			Texture2D texture = new Texture2D (2, 2, TextureFormat.ARGB32, false);
			texture.SetPixel(0, 0, color1);
			texture.SetPixel(1, 0, color2);
			texture.SetPixel(0, 1, color3);
			texture.SetPixel(1, 1, color4);
			texture.Apply();
			 
			renderer.material.mainTexture = texture;
			renderer.material.shader = Shader.Find("Transparent/Diffuse");
		}
	}

	float getPathLength(){
		if (transform.childCount < 2) return 0;
		float distance = 0;
		
		Transform prev = transform.GetChild(0);
		for (int index = 1; index < transform.childCount; index ++){
			
			Transform next = transform.GetChild(index);
			distance += Vector3.Distance(prev.position, next.position);
			prev = next;
		}
		
		return distance;
	}
	
	void generateMesh() {
		if (transform.childCount < 2) return;
		
		float pathLength = getPathLength();
		
		// Only length and width are compared, so moving a child without changing the total length
		// does not rebuild the mesh.
		if (pathLength == lastPathLength && lastPathWidth == width)
			return;

		lastPathLength = pathLength;
		lastPathWidth = width;

		Mesh mesh = GetComponent<MeshFilter>().mesh;
		mesh.Clear();

		int vertCount = transform.childCount * 6;
		Vector3[] vertices = new Vector3[vertCount];
		int[] triangles = new int[vertCount];
		Vector2[] uv = new Vector2[vertCount];

		Transform lastTransform = transform.GetChild(0);
		int vertexIndex = 0;

		float lastUPos = 0;

		// Each segment becomes two triangles spanning both sides of the path, six vertices in all.
		for (int index = 1; index < transform.childCount; index ++){
			
			Transform next = transform.GetChild(index);
			
			Vector3 diff = lastTransform.position - next.position;
			Quaternion startRotation = Quaternion.LookRotation(diff);
			Quaternion quat = startRotation * Quaternion.AngleAxis(90, Vector3.up);
			Quaternion nextQuat = quat;
			
			// At inner joints the side direction at each end is averaged with the neighbouring
			// segment's, so adjacent quads meet on a shared edge.
			if (index < transform.childCount-1){
				Vector3 vr = next.position - transform.GetChild(index + 1).position;
				Quaternion testPathRotation = Quaternion.LookRotation(vr);
				nextQuat = Quaternion.Lerp(startRotation, testPathRotation, 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
			}
			
			
			if (index > 1){
				
				Vector3 vl = transform.GetChild(index - 2).position - lastTransform.position;
				Quaternion testPathRotation = Quaternion.LookRotation(vl);
				quat = Quaternion.Lerp(startRotation, testPathRotation, 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
			}
			
			// V advances by the segment's world length. Segments 3 and 4 units long give V from 0
			// to 3, then from 3 to 7.
			float diffLength = diff.magnitude;
			float nextUPos = lastUPos + diffLength;

			Vector3 p1 = quat * Vector3.forward * width;
			Vector3 p2 = nextQuat * Vector3.forward * width;

			vertices[vertexIndex] = transform.InverseTransformPoint(lastTransform.position + p1);
			vertices[vertexIndex + 1] = transform.InverseTransformPoint(next.position + p2);
			vertices[vertexIndex + 2] = transform.InverseTransformPoint(lastTransform.position - p1);
			
			triangles[vertexIndex] = vertexIndex;
			triangles[vertexIndex + 1] = vertexIndex + 1;
			triangles[vertexIndex + 2] = vertexIndex + 2;
			
			// U is 0 on the positive side of the path and 1 on the negative side.
			uv[vertexIndex] = new Vector2(0, (lastUPos));
			uv[vertexIndex + 1] = new Vector2(0, (nextUPos));
			uv[vertexIndex + 2] = new Vector2(1, (lastUPos));


			vertexIndex += 3;
			
			vertices[vertexIndex] = transform.InverseTransformPoint(next.position + p2);
			vertices[vertexIndex + 1] = transform.InverseTransformPoint(next.position - p2);
			vertices[vertexIndex + 2] = transform.InverseTransformPoint(lastTransform.position - p1);
			
			triangles[vertexIndex] = vertexIndex;
			triangles[vertexIndex + 1] = vertexIndex + 1;
			triangles[vertexIndex + 2] = vertexIndex + 2;
		
			uv[vertexIndex] = new Vector2(0, (nextUPos));
			uv[vertexIndex + 1] = new Vector2(1, (nextUPos));
			uv[vertexIndex + 2] = new Vector2(1, (lastUPos));
			
			vertexIndex += 3;

			lastUPos += diffLength;
			
			lastTransform = next;
		}
		
		// Vertices are set before triangles, so the indices never refer to vertices the cleared
		// mesh does not have yet.
		mesh.vertices = vertices;		
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
	}
	
	// Update is called once per frame

	void Update ()
	{
		generateMesh();
	}
}
