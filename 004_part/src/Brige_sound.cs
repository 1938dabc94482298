/*
 * Exposes a clip, a volume and a car reference to the inspector, with an empty trigger handler.
 */
using  System;
using UnityEngine;

[Serializable]
public class Brige_sound : MonoBehaviour {
	
	public AudioClip sound;
	
	public float soundVolume = 5;
	
	public Car car;
	
	
	public virtual void OnTriggerEnter(Collider other) {
		
		
		
	}
	
	
}
