/*
 * Lets the child particle emitters fire for one frame. It then stops their emission and marks them
 * to destroy themselves once their particles are gone.
 */
using UnityEngine;
using System.Collections;

public class explosionFire : MonoBehaviour {

	void Start () {
		StartCoroutine( OneShotEmitters() );
		Explosion();
	}
	
	IEnumerator OneShotEmitters () {
		yield return null;

		for (var i=0;i<transform.childCount;i++) {
			Transform child = transform.GetChild(i);
			if (child.particleEmitter){
				child.particleEmitter.emit = false;
				(child.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator).autodestruct = true;
			}
		}
	}
	
	public void Explosion (  ){
	}
}
