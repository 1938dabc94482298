/*
 * Destroys its game object after a delay: LifeTime, defaulting to 2 seconds, or the length of a
 * child AudioSource's clip.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {
		
	public float LifeTime = 0;
	public bool DestroyAfterSoundFinish = true;
	

	void Start () {
		//default
		if( LifeTime <= 0 )
			LifeTime = 2f;
		
		if( DestroyAfterSoundFinish ){
			//Destroy game obj after sound finish
			AudioSource sound = gameObject.GetComponentInChildren<AudioSource>();
			if( sound ){
				AudioClip clip = sound.clip;
				if( clip ){
					// This overrides even a LifeTime set above zero.
					LifeTime = clip.length;
				}
			}
		}
			
		Destroy( gameObject, LifeTime );
	}
}
