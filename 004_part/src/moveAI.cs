/*
 * Moves a paddle toward the object named "Sphere" at a speed picked from the "AirHockey_LevelOpts"
 * profile string. When a short ray aimed at the sphere hits it, the sphere gets an impulse.
 */
using System;
using UnityEngine;

[Serializable]
public class moveAI : MonoBehaviour
{
	public GameObject other;
	
	public float dist;
	
	public float speed;

   
	public virtual void Start()
	{
		other = GameObject.Find("Sphere");
		// Any other value, including an empty or missing one, falls back to the easy speed of
		// 1.75.
		if( ProfilePrefs.GetString( "AirHockey_LevelOpts" ) == "easy" ){
			speed = 1.75f;
		}else if( ProfilePrefs.GetString( "AirHockey_LevelOpts" ) == "medium" )
		{
			speed = 3.0f;
		}else if( ProfilePrefs.GetString( "AirHockey_LevelOpts" ) == "hard" ){
			speed = 4.0f;
		}else{
			speed = 1.75f;
		}
	}
	
	
	public virtual void Update()
	{
		float _z;
		float _x;
		
		// Sphere z below 2.501: hold at z 4.933 and track a scaled x. Sphere z above 4.53: go to a
		// fixed point. Otherwise, chase the sphere's own x and z.
		if(!(other.transform.position.z >= 2.501352f)){
			_z = 4.933f;
			_x = 0.7197867f + other.transform.position.x * 0.7819729f / 1.87f;
			// first position orignal
		}else if(!(other.transform.position.z <= 4.53f)){
			_x = 1.20173f;
			_z = 4.953f;
			// second position 
		}else{
			_z = other.transform.position.z;
			_x = other.transform.position.x;
			// thrid position 
		}
		Vector3 _pos = new Vector3(_x,transform.position.y,_z);
		// Lerp with speed times deltaTime: at speed 3 and 60 fps, the paddle closes 5% of the
		// remaining gap each frame.
		transform.position = Vector3.Lerp(transform.position,_pos,speed * Time.deltaTime);
		if(!(other.transform.position.z <= 2.501352f)){
			// Reach grows by one unit for every 60 units of sphere speed; it starts at 0.3 on this
			// side of z 2.501 and at 0.15 otherwise.
			dist = 0.3f + other.rigidbody.velocity.magnitude / 60;
		}else{
			dist = 0.15f + other.rigidbody.velocity.magnitude / 60;
		}
		// The vector from paddle to sphere, with y zeroed. It is not normalized, so the impulse
		// below also grows with distance.
		Vector3 raypos = new Vector3((transform.position.x - other.transform.position.x) * - 1,0,(transform.position.z - other.transform.position.z) * - 1);
		RaycastHit rayhit = new RaycastHit();
		if(Physics.Raycast(transform.position,raypos,out rayhit,dist) && rayhit.collider.gameObject.name == "Sphere")
		{
			other.rigidbody.AddForce(raypos * (other.rigidbody.velocity.magnitude + (speed + 10)),ForceMode.Impulse);
		}
	}
	
	
    public virtual void Main()
	{
	}
}
