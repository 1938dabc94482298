/*
 * Spins the trails each frame and, when a Player-tagged collider enters the trigger, sends
 * StartMiniGame to this object and its parents.
 */
using UnityEngine;

public class MiniGameTeleporter : MonoBehaviour {
	public GameObject trails;
	Vector3 origTrailPos;
	GameObject pointLight;
	
	void Awake() {
		origTrailPos = trails.transform.localPosition;
	}
	
	void Update(){
		trails.transform.Rotate(0, 500f * Time.deltaTime, 0);
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			gameObject.SendMessageUpwards("StartMiniGame");
		}
	}
}
