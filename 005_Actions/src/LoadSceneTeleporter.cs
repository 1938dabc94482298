/*
 * Spins the particles and trails each frame and, when a Player-tagged collider enters the trigger,
 * loads TargetScene and plays this object's audio.
 */
using UnityEngine;

public class LoadSceneTeleporter : MonoBehaviour {
	public string TargetScene;
	public string __________;
	public GameObject teleportParticles;
	public GameObject trails;
	Vector3 origTrailPos;
	GameObject pointLight;
	
	void Awake() {
		origTrailPos = trails.transform.localPosition;
	}
	
	void Update(){
		// Rates are degrees per second, so the trails turn five times faster than the particles.
		teleportParticles.transform.Rotate(0, 100f * Time.deltaTime, 0);
		trails.transform.Rotate(0, 500f * Time.deltaTime, 0);
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			ProgressLoadingLevel.loadLevel(TargetScene, false);
			audio.Play();
		}
	}
}
