/*
 * When a Player-tagged collider enters this trigger, stores its position and rotation through
 * PlayerPrefsAll.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour {

	void OnTriggerEnter (Collider OtherCollider) {
		if (OtherCollider.CompareTag ("Player")) {
			PlayerPrefsAll.SavePlayerPositionAt (OtherCollider.transform.position, OtherCollider.transform.eulerAngles);
		}
	}
}
