/*
 * On start, places the object at the saved position and zeroes its rotation first, so the saved
 * yaw is set absolutely rather than added.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = PlayerPrefsAll.ReadLastPlayerPosition ();
		transform.eulerAngles = Vector3.zero;
		transform.Rotate (Vector3.up * PlayerPrefsAll.ReadLastPlayerRotation ());
	}
}
