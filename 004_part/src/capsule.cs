/*
 * When something tagged "enemyBullet" enters the trigger, plays the collision sound, spawns the
 * sparks prefab at the bullet's position, and destroys the bullet.
 */
using System;
using UnityEngine;

[Serializable]
public class capsule : MonoBehaviour
{
	public GameObject sparks;
   
	public AudioClip collisionSound;

	public virtual void OnTriggerEnter(Collider Object)
	{
		if(Object.gameObject.tag == "enemyBullet")
		{
		
		audio.PlayOneShot(collisionSound);
		Instantiate (sparks, Object.transform.position, Quaternion.identity);
		
		Destroy(Object.gameObject);
		
		}
	}
	
	
    public virtual void Main()
	{
	}
}
