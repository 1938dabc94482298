/*
 * Destroys every game object whose collider enters this object's trigger collider.
 */
using UnityEngine;

public class FruitDestroyer : MonoBehaviour {
	
	void OnTriggerEnter(Collider OtherCollider){
		Destroy(OtherCollider.gameObject);
	}
	
}
