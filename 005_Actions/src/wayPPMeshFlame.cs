/*
 * Builds a flame-shaped mesh along the path formed by this object's children, and reads
 * per-segment scores from the wayPointsPath on the same object. Start makes sure a MeshFilter and
 * a MeshRenderer exist. Update and OnDrawGizmos both call generateMesh, which rebuilds the mesh
 * from the child positions. With checkScore on, a rebuild happens only when the count of
 * consecutive scored segments from the start changes, and each segment's flame shrinks as its
 * score rises. With it off, every call rebuilds the mesh and scores are ignored.
 */
using UnityEngine;

[RequireComponent (typeof (wayPointsPath))]

public class wayPPMeshFlame : MonoBehaviour
{
	public Material material;
	public float width = 1.0f;
	public float height = 1.0f;
	public float maxUValue = 1.0f;

	private float lastPathLength;
	/// <summary>
	/// Segment count from the last build. With checkScore on it is the cache key that lets
	/// generateMesh skip work; otherwise each call overwrites it with the child count.
	/// </summary>
	public int lastPathCount=0;

	/// <summary>
	/// Scales how fast the U texture coordinate grows along the path.
	/// </summary>
	public float vFactor = 1.0f;

	/// <summary>
	/// World-space shift added to every vertex before it is converted to local space.
	/// </summary>
	public Vector3 flameOffset = Vector3.zero;
	public bool checkScore = true;

	private wayPointsPath wpp;
	// Use this for initialization
	void Start ()
	{
		// The filter and renderer are created only when no MeshFilter exists, so a mesh already
		// set up in the scene is kept.
		if (GetComponent<MeshFilter>() == null){
			
			Mesh mesh = new Mesh();
			mesh.name = "testMesh";
			mesh.Clear();
			
			MeshFilter mf = (MeshFilter)gameObject.AddComponent(typeof(MeshFilter));
			mf.mesh = mesh;
			
			MeshRenderer renderer = (MeshRenderer)gameObject.AddComponent(typeof(MeshRenderer));
			renderer.renderer.material = material;
		}

		wpp = GetComponent<wayPointsPath>();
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
	
	/// <summary>
	/// Counts segments from the first child onward until the wayPointsPath reports one with a
	/// negative (unscored) score. With no wayPointsPath, every segment counts. Example: with five
	/// children, where segments 0 and 1 are scored and segment 2 is not, the result is 2.
	/// </summary>
	int getPathCount(){
		if (transform.childCount < 2) return 0;

		int distance = 0;
		
		for (int index = 0; index < transform.childCount-1; index ++){
			if (wpp != null)
			{
				if (wpp.getLineScore(index) < 0){
					break;
				}
			}
			distance ++;
		}
		
		return distance;
	}

	void generateMesh() {
		if (transform.childCount < 2) return;
		if (checkScore)
		{
			int pathCount = getPathCount();
			// Returns while the scored count is unchanged, so new scores on segments already
			// counted do not resize their flames until the count changes.
			if (pathCount == lastPathCount) return;
			lastPathCount = pathCount;
		}
		else 
		{
			lastPathCount  = transform.childCount;
		}

		Mesh mesh = GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		

		// Twelve vertices per segment: two sheets of two triangles each.
		int vertCount = lastPathCount * 12;
		Vector3[] vertices = new Vector3[vertCount];
		int[] triangles = new int[vertCount];
		Vector2[] uv = new Vector2[vertCount];

		Transform lastTransform = transform.GetChild(0);
		int vertexIndex = 0;

		float lastUPos = 0;

		// Walks children 1 through lastPathCount-1 and builds the segment that ends at each one.
		for (int index = 1; index < lastPathCount; index ++){

			Transform next = transform.GetChild(index);
			
			// A higher score makes the flame smaller. A score of 0.25 gives 0.75 of the set height
			// and width.
			float scoreFactor = (checkScore && wpp != null) ? 1-wpp.getLineScore(index-1) : 1;
			
			Vector3 diff = lastTransform.position - next.position;
			Quaternion startRotation = Quaternion.LookRotation(diff);
			// Turning 90 degrees about up gives the segment's sideways axis.
			Quaternion quat = startRotation * Quaternion.AngleAxis(90, Vector3.up);
			Quaternion nextQuat = quat;
			// At an inner joint the end rotation lies halfway between this segment and the next,
			// so neighbouring segments share an edge direction instead of leaving a gap.
			if (index < transform.childCount-1){
				Vector3 vr = next.position - transform.GetChild(index + 1).position;
				Quaternion testPathRotation = Quaternion.LookRotation(vr);
				nextQuat = Quaternion.Lerp(startRotation, testPathRotation, 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
			}
			

			// In the same way, the start rotation is averaged with the previous segment's
			// rotation.
			if (index > 1){
				
				Vector3 vl = transform.GetChild(index - 2).position - lastTransform.position;
				Quaternion testPathRotation = Quaternion.LookRotation(vl);
				quat = Quaternion.Lerp(startRotation, testPathRotation, 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
			}
			
			// U grows by the squared segment length times vFactor. A 2-unit segment with vFactor 1
			// adds 4.
			float diffLength = diff.sqrMagnitude;

			float uPosDisplacement = diffLength * vFactor;

			float nextUPos = lastUPos + uPosDisplacement;

			Vector3 p1Offset = quat * (Vector3.up * height * scoreFactor);
			Vector3 p2Offset = nextQuat * (Vector3.up * height* scoreFactor);

			Vector3 p3Offset = quat * (Vector3.forward * -width* scoreFactor);
			Vector3 p4Offset = nextQuat * (Vector3.forward * -width* scoreFactor);

			// The first sheet's tip is offset upward and to one side; its base vertices sit on the
			// path points.
			Vector3 p1 = p1Offset + p3Offset;
			Vector3 p2 = p2Offset + p4Offset;

			vertices[vertexIndex] = transform.InverseTransformPoint(lastTransform.position + p1 + flameOffset);
			vertices[vertexIndex + 1] = transform.InverseTransformPoint(next.position + p2 + flameOffset);
			vertices[vertexIndex + 2] = transform.InverseTransformPoint(lastTransform.position + flameOffset);
			
			// Indices are written in reverse order, which turns these two triangles to face the
			// opposite way from the second sheet's triangles.
			triangles[vertexIndex + 2] = vertexIndex;
			triangles[vertexIndex + 1] = vertexIndex + 1;
			triangles[vertexIndex] = vertexIndex + 2;
			
			uv[vertexIndex] = new Vector2(lastUPos, maxUValue);
			uv[vertexIndex + 1] = new Vector2(nextUPos, maxUValue);
			uv[vertexIndex + 2] = new Vector2(lastUPos, 0);


			vertexIndex += 3;
			
			vertices[vertexIndex] = transform.InverseTransformPoint(next.position + p2 + flameOffset);
			vertices[vertexIndex + 1] = transform.InverseTransformPoint(next.position + flameOffset);
			vertices[vertexIndex + 2] = transform.InverseTransformPoint(lastTransform.position + flameOffset);
			
			triangles[vertexIndex + 2] = vertexIndex;
			triangles[vertexIndex + 1] = vertexIndex + 1;
			triangles[vertexIndex] = vertexIndex + 2;

			uv[vertexIndex] = new Vector2(nextUPos, maxUValue);
			uv[vertexIndex + 1] = new Vector2(nextUPos, 0);
			uv[vertexIndex + 2] = new Vector2(lastUPos, 0);
			
			vertexIndex += 3;

			// The second sheet mirrors the sideways offset to the other side of the path.
			p1 = p1Offset - p3Offset;
			p2 = p2Offset - p4Offset;

			vertices[vertexIndex] = transform.InverseTransformPoint(lastTransform.position + p1 + flameOffset);
			vertices[vertexIndex + 1] = transform.InverseTransformPoint(next.position + p2 + flameOffset);
			vertices[vertexIndex + 2] = transform.InverseTransformPoint(lastTransform.position + flameOffset);
			
			triangles[vertexIndex] = vertexIndex;
			triangles[vertexIndex + 1] = vertexIndex + 1;
			triangles[vertexIndex + 2] = vertexIndex + 2;
			
			uv[vertexIndex] = new Vector2(lastUPos, maxUValue);
			uv[vertexIndex + 1] = new Vector2(nextUPos, maxUValue);
			uv[vertexIndex + 2] = new Vector2(lastUPos, 0);
			


			vertexIndex += 3;
			
			vertices[vertexIndex] = transform.InverseTransformPoint(next.position + p2 + flameOffset);
			vertices[vertexIndex + 1] = transform.InverseTransformPoint(next.position + flameOffset);
			vertices[vertexIndex + 2] = transform.InverseTransformPoint(lastTransform.position + flameOffset);
			
			triangles[vertexIndex] = vertexIndex;
			triangles[vertexIndex + 1] = vertexIndex + 1;
			triangles[vertexIndex + 2] = vertexIndex + 2;

			uv[vertexIndex] = new Vector2(nextUPos, maxUValue);
			uv[vertexIndex + 1] = new Vector2(nextUPos, 0);
			uv[vertexIndex + 2] = new Vector2(lastUPos, 0);
			
				
			vertexIndex += 3;
			
			lastTransform = next;
			lastUPos = nextUPos;
		}
		
		// Vertices and UVs are assigned before triangles, so the indices refer to vertices the
		// cleared mesh already has.
		mesh.vertices = vertices;		
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
	}
	
	// Update is called once per frame
	void OnDrawGizmos() {
		// The mesh is also rebuilt during gizmo drawing, so it updates in the editor outside play
		// mode.
		generateMesh();
	}
	void Update ()
	{
		generateMesh();
	}
}
