/*
 * Sends OnRideCompleted up the hierarchy of any Player-tagged collider entering this trigger,
 * without requiring a receiver.
 */
using UnityEngine;

public class coasterFinishLine : MonoBehaviour {
	
	void OnTriggerEnter(Collider otherCollider){
		if(otherCollider.CompareTag("Player")){
			otherCollider.gameObject.SendMessageUpwards("OnRideCompleted", SendMessageOptions.DontRequireReceiver);
		}
	}
	
}
