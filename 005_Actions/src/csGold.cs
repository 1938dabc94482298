/*
 * Spins this object about the world up axis each frame at a rate scaled by frame time.
 */
using UnityEngine;

public class csGold : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		transform.RotateAround (Vector3.up, 5 * Time.deltaTime);
	}
}
