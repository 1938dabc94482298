/*
 * Simulates a floating, engine-driven boat with Unity physics, and shows an animated hint texture
 * after its first collision. Start rebuilds the Rigidbody. Each FixedUpdate then applies buoyancy,
 * propeller thrust, drag and rudder torque, but only if OnTriggerStay has supplied a water
 * surface, because FixedUpdate clears that surface at the end of every step. Collisions unlock the
 * engine through ones1, start a short counter and raise display once. OnGUI then cycles holdenter
 * frames until display1, set by another script, turns them off. Hitting an object that has
 * Brige_mov_x replaces the boat with an explosion and six debris prefabs.
 */
using UnityEngine;



[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class Boat:MonoBehaviour
{
	public GameObject objec1;
	public GameObject objec2;
	public GameObject objec3;
	public GameObject objec4;
	public GameObject objec5;
	public GameObject objec6;
	public GameObject explosion;
	public Texture2D[] holdenter;
	public int mass = 3000;
	public float engineForce = 10000.0f;
	public int rudder = 40;
	public int propellerTurningAngle = 20;
	public Vector3 drag = new Vector3(6.0f,4.0f,0.2f);
	public float angularDrag = 0.8f;
	public float cogY = -0.5f;
	public Vector3 size = new Vector3(3.0f,3.0f,10.0f);
	public int volume = 9000;
	public Transform engineSpume;
	private bool ones = false;
	public bool ones1 = false;
	private float onescount = 0.0f;
	private bool queryUserInput = true;
	private float rpmPitch;
	private FloatableWater waterSurface;
	public bool display = false;
	public bool display1 = false;
	public bool display2 = true;
	public AudioClip impact;
	public GameObject boatcollider;
	bool sound = true;
	 int backgoundimageroll4 = 0;
	 int imageflow = 0;
	 float imageflow1;


	  public void Start()
	{
		// An existing Rigidbody is removed at once, not deferred, so AddComponent below can add a
		// fresh one, since a GameObject holds only one Rigidbody.
		if(rigidbody)
				DestroyImmediate(rigidbody);
		
		boatcollider = GameObject.Find("Boat Collider(Clone)");
		
		gameObject.AddComponent(typeof(Rigidbody));
		rigidbody.mass = mass;
		rigidbody.angularDrag = angularDrag;
		Vector3 centerOfMass = rigidbody.centerOfMass;
		// Lowering the centre of mass to cogY (default -0.5) keeps the hull upright.
		centerOfMass.y = cogY;
		rigidbody.centerOfMass = centerOfMass;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;

		if(engineSpume != null && engineSpume.particleEmitter == null){
			Debug.Log ("The Engine Spume GameObject needs to have a ParticleEmitter Component!");
			engineSpume = null;
		}

		if(GetComponentInChildren(typeof(Collider)) == null)
			Debug.Log ("The Boat needs a collider to float on the water!");
	}

	public void  GetStatus ( GUIText status  ){}
             
	public void GetControlString ( GUIText info  ){}	
				
	public void  SetupCamera (){}

	public void  SetEnableUserInput ( object enableInput  )
	{
		// Unboxes the argument, so anything other than a boxed bool throws.
		queryUserInput = (System.Boolean) enableInput;
	}

	 public void  FixedUpdate ()
	{
		audio.volume = MTGlobals.uni_mastervolume;
		
		// waterSurface is set only by OnTriggerStay, so outside any FloatableWater trigger no
		// force at all is applied.
		if(waterSurface == null) return;
		float enterforice =0;
		// Thrust becomes available only after a first collision has set ones1; after that, holding
		// Enter gives 0.8 of engineForce.
		if(ones1 == true) if(Input.GetAxis("Enter") != 0) enterforice =0.8f;
		   // With Enter released, world z velocity drops by 2 each physics step while it is
		   // positive: 5 becomes 3, then 1, then -1, where the check stops.
		   if(Input.GetAxis("Enter")==0)
if(rigidbody.velocity.z > 0)
{
   Vector3 slowed = rigidbody.velocity;
   slowed.z =  rigidbody.velocity.z-2;
   rigidbody.velocity = slowed;
}
		float turn = 0;
		

		float waterSurfaceTop = waterSurface.collider.bounds.max.y;
		float submerged = transform.position.y - waterSurfaceTop;
		// This is the fraction of hull height below the water top, clamped to 0..1. With size.y 3,
		// a boat centred at the water top gives 0.5, one 1.5 below gives 1, and one 1.5 above
		// gives 0.
		float normalizedEmerging = Mathf.Clamp01((-submerged + 0.5f * size.y) / size.y);

		// The lift point is shifted against the tilt and scaled by size, so lift acts on the lower
		// end and rights the hull. The sine sums below sway it with the water's three wave
		// motions.
		Vector3 pos1 = transform.TransformPoint(-new Vector3(transform.right.y * size.x, 0, transform.forward.y * size.z));
		pos1.x += waterSurface.waveXMotion1 * Mathf.Sin(waterSurface.waveFreq1 * Time.time) + waterSurface.waveXMotion2 * Mathf.Sin(waterSurface.waveFreq2 * Time.time) + waterSurface.waveXMotion3 * Mathf.Sin(waterSurface.waveFreq3 * Time.time);
		pos1.z += waterSurface.waveYMotion1 * Mathf.Sin(waterSurface.waveFreq1 * Time.time) + waterSurface.waveYMotion2 * Mathf.Sin(waterSurface.waveFreq2 * Time.time) + waterSurface.waveYMotion3 * Mathf.Sin(waterSurface.waveFreq3 * Time.time);

		// At 0.5 emerging, with volume 9000 and default gravity of -9.81, lift is about 44145 N
		// against the default 3000 kg weight of about 29430 N.
		rigidbody.AddForceAtPosition(- volume * normalizedEmerging * Physics.gravity, pos1);	// Applying the upward buoyant force

		// This is the local propeller point at the bottom rear of the hull; thrust is applied only
		// while that point is below the water top.
		Vector3 localPoint = new Vector3(0, -size.y * 0.5f, -size.z * 0.5f);
		Vector3 worldPoint = transform.TransformPoint(localPoint);

		if(worldPoint.y < waterSurfaceTop){
			// turn is 0, so the angle is 0 and thrustDirection equals transform.forward.
			float thrust = turn * propellerTurningAngle * Mathf.Deg2Rad;
			Vector3 thrustDirection = transform.forward * Mathf.Cos(thrust) - transform.right * Mathf.Sin(thrust);	// Calculating the propeller thrust direction
			rigidbody.AddForceAtPosition(thrustDirection * engineForce * enterforice, worldPoint);	// Applying an engine force at the boats propeller point
			if(engineSpume != null && Input.GetAxis("Enter") != 0)
			{
				if(this.sound) this.sound =false;
				// The spume sits 0.5 below the boat's centre, and its emission follows
				// enterforice, so 0.8 gives 2.4 and a locked engine gives 0.
				engineSpume.position = transform.position;
				float spumeY = transform.position.y - 0.5f;
				Vector3 pos2 = engineSpume.position;
				pos2.y = spumeY;
				engineSpume.position = pos2;
				engineSpume.particleEmitter.worldVelocity = rigidbody.velocity * 0.5f - thrustDirection * 10 * enterforice + Vector3.up * 3 * Mathf.Clamp01(enterforice);	// Controling the spume particles of the boats engine
				engineSpume.particleEmitter.minEmission = Mathf.Abs(enterforice) * 3;
				engineSpume.particleEmitter.maxEmission = Mathf.Abs(enterforice) * 3;
				engineSpume.particleEmitter.Emit();
			}
			else this.sound = true;
		}

		Vector3 relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);															// Forward, lateral and vertical speed of the boat
		// Drag opposes local velocity on each axis; the default drag (6, 4, 0.2) resists sideways
		// and vertical motion far more than forward motion.
		Vector3 localDrag = - Vector3.Scale(relativeVelocity, drag);

		float normalWidth = Mathf.Abs(transform.forward.y) * size.z * 0.5f + Mathf.Abs(transform.up.y) * size.y * 0.5f;
		Vector3 pos = new Vector3(transform.position.x, waterSurfaceTop - normalWidth, transform.position.z);
		// Multiplying by speed makes drag grow with its square. The factor runs from 1 when clear
		// of the water to waterDragFactor when fully submerged.
		rigidbody.AddForceAtPosition(transform.TransformDirection(localDrag) * rigidbody.velocity.magnitude * (1 + normalizedEmerging * (waterSurface.waterDragFactor - 1)), pos);			// Applying drag as it moves forward
		rigidbody.AddForce(transform.TransformDirection(localDrag) * 500);

		float speed = Vector3.Dot(rigidbody.velocity, transform.forward);
		// Rudder torque grows with the square of forward speed and is zero while turn is 0.
		rigidbody.AddTorque(transform.up * speed * speed * rudder * turn);														// Moving in the direction dictated by the rudder and modified by the velocity of the boat

		rpmPitch = Mathf.Lerp(rpmPitch, Mathf.Abs(enterforice), Time.deltaTime * 0.4f);

		// The surface is cleared so that the next step has one only if OnTriggerStay reports it
		// again.
		waterSurface = null;                     
		if (ones==true)
		{
			onescount+=1;
		}
	    // onescount counts physics steps while ones is set and is not reset here; when it reaches
	    // 12, ones is cleared.
	    if (onescount >= 12)
		{
			ones = false;
		}
		// display1 is set by Boat_collider and overrides display on every step.
		if(display1==true)
		{
			display = false;
		}

		
	}

	 public void  OnTriggerStay ( Collider coll  )
	{
		// Any trigger that carries FloatableWater becomes the surface for the next FixedUpdate.
		if(coll.GetComponent(typeof(FloatableWater)) != null) waterSurface = (FloatableWater)coll.GetComponent(typeof(FloatableWater));
	}
	
	public void Detonate(){
		enabled = false;
		if(tag == "MissileTarget") tag = "";
	}
	public void  OnCollisionEnter ( Collision collisionInfo  )
	{
		// Only objects carrying Brige_mov_x destroy the boat.
		Brige_mov_x haus = (Brige_mov_x)collisionInfo.gameObject.GetComponent(typeof(Brige_mov_x));
	   	if(haus)
		{
			ProfilePrefs.SetInt("boatsound",1);
		Instantiate(explosion, transform.position, transform.rotation);

		GameObject part1 = (GameObject) Instantiate(objec1, transform.position, transform.rotation);
		GameObject part2= (GameObject) Instantiate(objec2, transform.position, transform.rotation);
		GameObject part3 = (GameObject) Instantiate(objec3, transform.position, transform.rotation);
		GameObject part4 = (GameObject) Instantiate(objec4, transform.position, transform.rotation);
		GameObject part5 = (GameObject) Instantiate(objec5, transform.position, transform.rotation);
		GameObject part6 = (GameObject) Instantiate(objec6, transform.position, transform.rotation);
		// Destroy is deferred to the end of the frame, so the sound call and the flag updates
		// below still run.
		Destroy(gameObject);
		Destroy(boatcollider);
		audio.PlayOneShot(impact);
		}

		// Any collision, including the destroying one, arms the counter and unlocks thrust.
		ones = true;
		ones1 = true;

        // display2 starts true and is cleared here, so the hint is raised only on the first
        // collision.
        if (display2==true)
		{
			display = true;
			display2 = false;
		}
		


	}

	 public void  OnGUI (){
    
	
		 if(display == true)
		{
		    customarrowplane();
			GUI.Label(new Rect((Screen.width /2.5f),Screen.height-100,200,150), holdenter[backgoundimageroll4]);
		}
	
	
}
	 public void customarrowplane ()
	{imageflow1 += 16 * Time.deltaTime;
	imageflow = (int) imageflow1; 
	if (backgoundimageroll4 <= 99 )
	
	backgoundimageroll4 =  imageflow ;
	if (backgoundimageroll4 >= 99)
	{backgoundimageroll4 = 0;
	imageflow1 = 0;
	}
	}
}
