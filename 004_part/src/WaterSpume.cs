/*
 * Simulates foam on a water trigger volume. Any collider with a rigidbody on itself or a parent
 * that stays inside spawns foam particles around its position, with more foam for larger and
 * faster bodies. The particles live in a fixed ring buffer, and each Update fades, moves and grows
 * them, then rebuilds the mesh as one flat quad per live particle. A collider carrying any of the
 * listed car-related components destroys the water object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class WaterSpume : MonoBehaviour
{
	public int maxParticles = 1024;
	public float maxLife = 16;

	/// <summary>
	/// This is the next ring-buffer slot, so once the buffer is full the oldest particles are
	/// overwritten.
	/// </summary>
	int index = 0;
	public FoamParticle[] foam;

	public void Start ()
	{
		collider.isTrigger = true;
	
		foam = new FoamParticle[ maxParticles ];
		for (int i = 0; i < maxParticles; i ++)
			foam[i] = new FoamParticle();
			
		if ((GetComponent(typeof(MeshFilter)) as MeshFilter).mesh == null)
			(GetComponent(typeof(MeshFilter)) as MeshFilter).mesh = new Mesh();
	}

	public void AddFoamParticles (Vector3 pos, Vector3 ext, float intensity)
	{
		pos -= transform.position;
		
		pos.y = 0;
		ext.y = 0;

		intensity = Mathf.Clamp01(intensity);
		var extMag = Mathf.Sqrt(ext.magnitude);
		// Small objects get weaker foam. An extent magnitude of 0.25 gives extMag 0.5, which
		// halves the intensity.
		if (extMag < 1) intensity *= extMag;

		var amount = intensity * extMag * Time.deltaTime * 50.0f;
		var amountFloored = Mathf.FloorToInt(amount);
		// The fractional part becomes one extra particle with that probability, so an amount of
		// 2.3 yields 2 particles, or 3 with a 30% chance.
		var amountInt = amountFloored + ((amount - amountFloored > Random.value) ? 1 : 0);

		while (amountInt-- > 0)
		{
			var r = Random.insideUnitSphere;
			// With y dropped, the spread lies in the horizontal plane within the object's extents.
			r.y = 0;

			foam[index].pos = pos + Vector3.Scale(r, ext);
			foam[index].velo = r * intensity;
			foam[index].intensity = Random.value * intensity;
			foam[index].startIntensity = foam[index].intensity;
			foam[index].ext = Random.onUnitSphere * (1 + 1.5f * Random.value) * extMag;
			foam[index].ext.y = 0;

			index = (index + 1) % maxParticles;
		}
	}

	public void Update ()
	{
		int quadCount = 0;

		for (int i = 0; i < maxParticles; i ++)
		{
			// Intensity starts at 1 or less, so a particle lives for at most maxLife seconds.
			foam[i].intensity -= Time.deltaTime / maxLife;
			if (foam[i].intensity <= 0) continue;

			foam[i].pos += foam[i].velo * Time.deltaTime;
			var extLen = foam[i].ext.magnitude;
			// This adds 0.5 units per second to the length of the quad's half-diagonal.
			foam[i].ext *= (1 + Time.deltaTime * 0.5f / extLen);

			++quadCount;
		}

		// The first pass counted the live quads, so these arrays fit exactly. The second pass uses
		// the same test, so the counts match.
		var vertices = new Vector3[ quadCount * 4 ];
		var colors = new Color[ vertices.Length ];
		var uvs = new Vector2[ vertices.Length ];
		var indices = new int[ quadCount * 6 ];

		quadCount = 0;
		for (int i = 0; i < maxParticles; i ++)
		{
			if (foam[i].intensity <= 0) continue;

			var offset = foam[i].ext;
			// This is the offset rotated 90 degrees about y, which makes the four corners a
			// square.
			var right = new Vector3(offset.z, 0, -offset.x);

			vertices[quadCount * 4 + 0] = foam[i].pos + offset;
			vertices[quadCount * 4 + 1] = foam[i].pos + right;
			vertices[quadCount * 4 + 2] = foam[i].pos - offset;
			vertices[quadCount * 4 + 3] = foam[i].pos - right;

			var intensity = foam[i].intensity;
			// Brightness fades in over the first 0.03 of lost intensity, which is 0.48 seconds at
			// maxLife 16.
			if (foam[i].startIntensity - intensity < 0.03f) intensity *= (foam[i].startIntensity - intensity) / 0.03f;
			colors[quadCount * 4 + 0] =
			colors[quadCount * 4 + 1] =
			colors[quadCount * 4 + 2] =
			colors[quadCount * 4 + 3] = 0.5f * new Color(intensity, intensity, intensity, 1);

			uvs[quadCount * 4 + 0] = new Vector2(0, 0);
			uvs[quadCount * 4 + 1] = new Vector2(1, 0);
			uvs[quadCount * 4 + 2] = new Vector2(1, 1);
			uvs[quadCount * 4 + 3] = new Vector2(0, 1);

			// Two triangles per quad: 0-1-2 and 2-3-0.
			indices[quadCount * 6 + 0] = quadCount * 4 + 0;
			indices[quadCount * 6 + 1] = quadCount * 4 + 1;
			indices[quadCount * 6 + 2] = quadCount * 4 + 2;
			indices[quadCount * 6 + 3] = quadCount * 4 + 2;
			indices[quadCount * 6 + 4] = quadCount * 4 + 3;
			indices[quadCount * 6 + 5] = quadCount * 4 + 0;

			++quadCount;
		}

		var mesh = (GetComponent(typeof(MeshFilter)) as MeshFilter).mesh;
		// Clearing first keeps the old triangle indices from pointing past the new, possibly
		// shorter, vertex array.
		mesh.Clear();
		mesh.vertices = vertices;	
		mesh.triangles = indices;
		mesh.colors = colors;
		mesh.uv = uvs;
	}

	/// <summary>
	/// Walks up the parent chain and returns the first rigidbody it finds, or null at the root.
	/// </summary>
	public Rigidbody GetComponentRigidBody(GameObject cmp){
		if(cmp.rigidbody != null)
			return cmp.rigidbody;
		else{
			if( cmp.transform.parent !=null)
			{
				return GetComponentRigidBody(cmp.transform.parent.gameObject);
				
			}
			else{
				return null;
			}
		}
	}
	
	
	public void OnTriggerStay ( Collider other )
	{
	
		Rigidbody r = GetComponentRigidBody(other.gameObject);
		if( r != null)
		{
			
	
			var pos = other.transform.position;
			// A speed of 20 gives intensity 1, and faster bodies are clamped to 1 in
			// AddFoamParticles.
			AddFoamParticles(pos, other.bounds.extents, r.velocity.magnitude * 0.05f);
		}
		
		
		// Only the collider's own GameObject is checked for these components, not its parents.
		if(other.gameObject.GetComponent( typeof(carbody))
			|| other.gameObject.GetComponent( typeof(Wheel))
			|| other.gameObject.GetComponent( typeof(Car))
			|| other.gameObject.GetComponent( typeof(DestoryMe))
			|| other.gameObject.GetComponent( typeof(DestoryMeWheel1))
			|| other.gameObject.GetComponent( typeof(DestoryMeWheel2))
			|| other.gameObject.GetComponent( typeof(DestoryMeWheel3))
			|| other.gameObject.GetComponent( typeof(Car_engine_tyer_Sound))){
				Destroy(this.gameObject);
		}
	}
	
	public void OnTriggerEnter ( Collider other )
	{
		if(other.gameObject.GetComponent( typeof(carbody))
		|| other.gameObject.GetComponent( typeof(Wheel))
		|| other.gameObject.GetComponent( typeof(Car))
		|| other.gameObject.GetComponent( typeof(DestoryMe))
		|| other.gameObject.GetComponent( typeof(DestoryMeWheel1))
		|| other.gameObject.GetComponent( typeof(DestoryMeWheel2))
		|| other.gameObject.GetComponent( typeof(DestoryMeWheel3))
		|| other.gameObject.GetComponent( typeof(Car_engine_tyer_Sound)))
			{
     		   Destroy(this.gameObject);
		}
	}
}
