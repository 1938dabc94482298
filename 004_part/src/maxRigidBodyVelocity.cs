/*
 * The goal triggers set AiP or PlayerP and spawn effects at a fixed point. While a flag is set,
 * Update zeroes the velocity and pins this body at that side's start position. singlePlayerMenager
 * reads these flags, counts them as points and clears them. Speed is also capped at 9.5 on every
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class maxRigidBodyVelocity : MonoBehaviour
{
	
	public bool AiP;
	
	public bool PlayerP;

	public GameObject aiGoal;
	
	public GameObject plGoal;
	public GameObject scoreEfx;

  
	public virtual void Update()
	{
		if(AiP)
		{
		rigidbody.velocity = new Vector3(0,0,0);//pull it back to initla position
		transform.position = new Vector3(1.20771f,- 0.6453364f,1.244508f);
		
		}
		if(PlayerP)
		{
		rigidbody.velocity = new Vector3(0,0,0);
		transform.position = new Vector3(1.20771f,- 0.6453364f,3.431422f);
		}
		// Example: velocity (0, 0, 12) becomes (0, 0, 9.5); the direction is kept and only the
		// magnitude is clamped.
		if(!(rigidbody.velocity.magnitude <= 9.5f))
		{
			rigidbody.velocity = rigidbody.velocity.normalized * 9.5f;// maximum speed
		}
	}
	
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// GOALai sets AiP, which resets to z 1.24; GOALplayer sets PlayerP, which resets to z
		// 3.43. Both effects are optional and are skipped when unassigned.
		if(other.collider.gameObject.name == "GOALai"){
			AiP = true;
			if(aiGoal)Instantiate(aiGoal,new Vector3(1.20173f,- 0.6184071f,0.3f),Quaternion.identity);
			if(scoreEfx)Instantiate(scoreEfx,new Vector3(1.20173f,- 0.6184071f,0.3f),Quaternion.identity);
			
		}
		if(other.collider.gameObject.name == "GOALplayer"){
			PlayerP = true;
			if(plGoal)Instantiate(plGoal,new Vector3(1.20173f,- 0.6184071f,0.3f),Quaternion.identity);
			if(scoreEfx)Instantiate(scoreEfx,new Vector3(1.20173f,- 0.6184071f,0.3f),Quaternion.identity);
		
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
