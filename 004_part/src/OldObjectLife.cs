/*
 * Removes the object five seconds after its first Update. If a "Player" enters its trigger first,
 * it spawns its particle and sound objects and removes itself at once.
 */
using UnityEngine;
using System.Collections;

public class OldObjectLife : MonoBehaviour {
	public GameObject  LifeParticle;
	public GameObject LifeSound;
	
	public void Update (  ){
		StartCoroutine(LifeDestroy());
	}
	
	
	public IEnumerator LifeDestroy (){
		yield return new WaitForSeconds(5); 
       	 Destroy(this.gameObject);
	}
	
	public void OnTriggerEnter ( Collider other  ){
		if(other.tag == "Player")
			LifeBoy();
	}	
	
	public void LifeBoy (  ){
	Instantiate(LifeParticle,transform.position,transform.rotation);
	Instantiate(LifeSound,transform.position,transform.rotation);
    Destroy(this.gameObject);
	}

}
