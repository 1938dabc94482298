/*
 * Moves the player paddle to where the mouse ray, raised 40 pixels, meets the object named
 * "Plane". It strikes the object named "Sphere" with an impulse when a ray aimed at it finds it
 * within reach. Reach grows with mouse motion and sphere speed. Plane's collider is enabled only
 * around the frame's casts, and the contact flag makes the hit effect spawn once per touch.
 */
using System;
using UnityEngine;

[Serializable]
public class movePlayer : MonoBehaviour
{
	public GameObject other;
	
	public GameObject plane;
	
	public GameObject planebg;
	
	public float dist;
	
	public bool contact;

   
	public virtual void Update()
	{
		
		other = GameObject.Find("Sphere");
		plane = GameObject.Find("Plane");
		planebg = GameObject.Find("PlaneBG");
		
		// The objects are looked up again each frame; with no Sphere, or while paused, the paddle
		// neither hits nor moves.
		if(other == null){
			return;
		}
		if(CurrentMiniGame.Pause){
			return;
		}
		
		Vector3 raypos = new Vector3((transform.position.x - other.transform.position.x) * - 1,0,(transform.position.z - other.transform.position.z) * - 1);
		float mouse_y = Input.GetAxis("Mouse Y");
		float mouse_x = Input.GetAxis("Mouse X");
		Vector2 _mov = new Vector2(mouse_x,mouse_y);
		// Example: mouse motion 1.8 and sphere speed 18 give 0.15 + 0.1 + 0.1 = 0.35; larger
		// inputs are clamped to 0.5 below.
		dist = 0.15f + _mov.magnitude / 18 + other.rigidbody.velocity.magnitude / 180;
		if(!(dist <= 0.5f))
		{dist = 0.5f;// dist might be carried away with high mouse sensitivity maximum distance will be cap on 0.5
		}
		RaycastHit rayhit = new RaycastHit();
		Debug.DrawRay(transform.position,raypos,Color.green);
		if(Physics.Raycast(transform.position,raypos,out rayhit,dist)){
			if(rayhit.collider.gameObject.name == "Sphere")
			{ other.rigidbody.AddForce(raypos * (other.rigidbody.velocity.magnitude + (dist * 20)),ForceMode.Impulse);
			  // contact stays true while the sphere remains in reach, so the effect spawns only on
			  // the first frame of a touch. The PrefabOnObject component must be present on this
			  // paddle.
			  if(!contact){
				PrefabOnObject _tprf = gameObject.GetComponent(typeof(PrefabOnObject)) as PrefabOnObject;
				Instantiate(_tprf.prefab,transform.position,Quaternion.LookRotation(raypos));
			}
			  contact = true;}
			else{
			contact = false;
		}
		}else{
			contact = false;
		}
		Vector3 pos = Input.mousePosition;
		pos.y += 40;
		Ray ray = Camera.main.ScreenPointToRay(pos);
		float dist1 = 100f;
		RaycastHit rayhit1 = new RaycastHit();
		// Switched on only for these casts and off again at the end of Update.
		plane.collider.enabled = true;
		if(plane.collider.Raycast(ray,out rayhit1,dist1)){
			transform.position = rayhit1.point;
		}else{
			planebg.collider.enabled = true;
			if( planebg.collider.Raycast(ray, out rayhit1, dist1))
			{
				//these parts are there to overcome the situation where mouse is at the side
				Vector3 pointpos = plane.transform.position;
				pointpos.y = rayhit1.point.y;
				// When the mouse misses Plane but hits PlaneBG, a ray from that point toward
				// Plane's center, at the same height, meets Plane's edge, so the paddle stops at
				// the border.
				Ray pl_ray = new Ray(rayhit1.point,pointpos - rayhit1.point);
				Debug.DrawRay(pl_ray.origin,pl_ray.direction,Color.red);
				planebg.collider.enabled = false;
				if(plane.collider.Raycast(pl_ray,out rayhit1,dist1))
				{
				transform.position = rayhit1.point;
				}
				
			}
			
			planebg.collider.enabled = false;
			
		}
		
		
			
			// the plane should be there in the layer else it caught in layer distance
		plane.collider.enabled = false;
		
		
	}
	
	
    public virtual void Main()
	{
	}
}
