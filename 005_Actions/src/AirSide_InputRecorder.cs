/*
 * Publishes this object's collider as the surface that player input rays are cast against.
 */
using UnityEngine;

public class AirSide_InputRecorder : MonoBehaviour {
	void Awake () 
	{
		AirSide_Manager.InputRecorder = gameObject.collider;
	}
}
