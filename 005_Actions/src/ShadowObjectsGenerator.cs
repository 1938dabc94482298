/*
 * When enabled, leaves a trail of translucent copies of this object's mesh while Game reports the
 * ball in flight. Each copy gets the same position, scale, rotation, mesh and texture. Copies are
 * red while the object touches a collider whose physic material is named "Can", and faint white
 * otherwise. The collision callbacks below keep that contact flag current.
 */
using UnityEngine;
using System.Timers;

public class ShadowObjectsGenerator : MonoBehaviour {
	public float denst=1.0f;
	public float pushForce=1.0f;
	public bool disabled = true;
	
	private Vector3 lastpos;
	private Game currentGame;
	private bool collided=false;
	private bool lastcollided=false;
	
	// Use this for initialization
	void Start () {
		lastpos=this.transform.position;
		currentGame=FindObjectOfType(typeof(Game)) as Game;
	}
	
	void FixedUpdate(){
		if (disabled || ! currentGame.isFired()) {
		return;}
		// A copy is dropped whenever the object has moved more than denst since the last one, for
		// example one per unit of travel with denst 1. A copy is also dropped whenever contact
		// with a can starts or stops.
		if ((Vector3.Distance(lastpos, this.transform.position)>denst) || (lastcollided!=collided))
		{
			lastpos=this.transform.position;
			lastcollided=collided;
			GameObject effekt = new GameObject("Ball Shadow", typeof(MeshFilter), typeof(MeshRenderer),typeof(ShadowObjects));
			effekt.transform.position = this.transform.position;
			effekt.transform.localScale=this.transform.localScale;
			effekt.transform.rotation=this.transform.rotation;
			MeshFilter emf = effekt.GetComponent<MeshFilter>();
			MeshRenderer emr = effekt.GetComponent<MeshRenderer>();
			// set the source mesh to the billboard meshfilter
			emf.sharedMesh = gameObject.GetComponent<MeshFilter>().sharedMesh;
			
			// set the shader of the material to the one we use for semi-transparent effects
			effekt.renderer.material.shader = Shader.Find("Transparent/Diffuse");
			emr.material.mainTexture = gameObject.GetComponent<MeshRenderer>().sharedMaterial.mainTexture;
			if(collided) {
				effekt.renderer.material.color = new Color(1.0f,0.0f,0.0f,0.2f);
			} else {
				effekt.renderer.material.color = new Color(1.0f,1.0f,1.0f,0.1f);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.collider.sharedMaterial.name.Equals("Can") ){
			collided = true;
		}	
	}
	
	void OnCollisionExit(Collision collision) {
		if (collision.collider.sharedMaterial.name.Equals("Can") ){
			collided = false;
		}
	}
}
