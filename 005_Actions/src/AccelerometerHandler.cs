/*
 * Declares a Unity component whose Start and Update hooks both do nothing.
 */
using UnityEngine;

public class AccelerometerHandler : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
	
	}
}
