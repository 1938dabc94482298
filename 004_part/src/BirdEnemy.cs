/*
 * Flies a bird along its local negative x axis and dives to the height of a target found by scene
 * path once it is within BirdDistance. It destroys itself when it is 50 units past the target in
 * world x or when it enters a "KillObjects" trigger. It also destroys itself when it leaves a
 * "Player" trigger, and in that case it spawns a particle object and a sound object. A coroutine
 * started in Awake keeps replaying random clips.
 */
using UnityEngine;
using System.Collections;

public class BirdEnemy : MonoBehaviour {
	public Transform target;
	public float BirdDistance = 10;
	public float BirdSpeed = 1;
		
	public float smoothTime;
	public GameObject BirdParticle;
	public GameObject BirdSoundDead;
	public AudioClip[] BirdSound;
	public float audioStepLength = 0.2f;
	/// <summary>
	/// SmoothDamp carries this velocity from one frame to the next.
	/// </summary>
	private float yVelocity = 5;

	public void  Start () {
		target = GameObject.Find("/OldBoy/FredBody/EnemyTarget").transform;
	}
	
	
	public void Awake (  ){
		StartCoroutine( PlayBirdSound() );
	}
	
	
	public void Update (  ){
		BirdStatus();
	}
	
	public void BirdStatus (  ){
		float distance2target = (target.position - transform.position).magnitude;
		transform.Translate(-Vector3.right*Time.deltaTime*BirdSpeed);
		animation.CrossFade("flyup");	
			
		if(distance2target < BirdDistance)	
		BirdAttack();
	
        if (transform.position.x < target.position.x - 50)
			Destroy(this.gameObject);
	}	
	
	
	public void BirdAttack (  ){
		float newHeight = Mathf.SmoothDamp (transform.position.y, target.position.y, ref yVelocity, smoothTime);
		transform.position = new Vector3(transform.position.x, newHeight, transform.position.z);
		animation.CrossFade("flydown");
	}
	
	
	/// <summary>
	/// Picks a new random clip every audioStepLength seconds and restarts the source with it.
	/// </summary>
	public IEnumerator PlayBirdSound (){
		while (true) {
			audio.clip = BirdSound[Random.Range(0,BirdSound.Length)];
			audio.Play();
			yield return new WaitForSeconds (audioStepLength);
		}
	}
	
	
	public void OnTriggerEnter ( Collider other  ){
		  if(other.tag == "KillObjects")
			BirdKill();
	}	
	
	public void OnTriggerExit ( Collider other  ){
		if(other.tag == "Player")
		BirdImpact();
	}
	
	
	public void BirdKill (  ){
		Destroy(this.gameObject);
	}
	
	public void BirdImpact (  ){
		//particle
		var ParticlePosit= transform.TransformPoint(-Vector3.right*3);
		Instantiate(BirdParticle,ParticlePosit, BirdParticle.transform.rotation);	
		//sound
		Instantiate(BirdSoundDead,transform.position, transform.rotation);
        //delete object
        Destroy(this.gameObject);
	}
}
