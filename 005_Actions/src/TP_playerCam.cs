/*
 * Starts at a target point, then each LateUpdate, after objects have moved that frame, eases
 * toward it and turns to face another transform.
 */
using UnityEngine;

public class TP_playerCam : MonoBehaviour {

	public Transform DesiredPosition, Target;
	public float Smoothness;

	private float zoomInput;

	private Transform thisTransform;

	void Awake () {
		thisTransform = gameObject.transform;
	}

	void Start () {
		thisTransform.position = DesiredPosition.position;
	}

	void LateUpdate () {
		bt_updatePosition ();
		thisTransform.LookAt (Target);
	}

	void bt_getUserInput () {


		bt_processMobileInput ();
	}

	void bt_processMobileInput () {

	}

	void bt_processPCInput () {
		zoomInput = Input.GetAxis ("Mouse ScrollWheel");
	}

	void bt_processZoom () {
		
	}

	void bt_updatePosition () {
		// Velocity starts at zero on each call, so none carries between frames; smooth time is
		// Smoothness / 100, e.g. 20 gives 0.2 seconds.
		Vector3 temp = Vector3.zero;
		thisTransform.position = Vector3.SmoothDamp (thisTransform.position, DesiredPosition.position, ref temp, Smoothness / 100);
	}
}
