/*
 * Holding Escape loads the OldBoyStart scene, checked every frame.
 */
using UnityEngine;

[System.Serializable]
public class EscapeGame : MonoBehaviour {
	
	public virtual void Update () {
		if (Input.GetKey("escape")) {
		ProgressLoadingLevel.loadLevel ("OldBoyStart");
		}
	}
}
