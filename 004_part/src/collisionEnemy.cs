/*
 * Any collision whose summed impact force exceeds 4 adds 50 to CurrentMiniGame.Score and destroys
 * this object; once "isInPlay" equals 5, the collider and rigidbody are removed.
 */
using System;
using UnityEngine;

[Serializable]
public class collisionEnemy : MonoBehaviour
{
	
	public virtual void Update()
	{
		
		
		
		if(ProfilePrefs.GetInt("isInPlay")==5){
				Destroy(collider);
				Destroy(rigidbody);
		}

	}
	
	
	public virtual void OnCollisionEnter(Collision theCollision)
	{
		if(!(theCollision.impactForceSum.magnitude <= 4.0f))
		    {
				CurrentMiniGame.Score = CurrentMiniGame.Score + 50;
	            Destroy(gameObject);
		    }
		
	}
	
	
    public virtual void Main()
	{
	}
}
