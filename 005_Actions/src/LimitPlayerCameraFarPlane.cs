/*
 * Sets the far clip plane of the camera object named TP_Cam to 100 on Android and iPhone, and to
 * 500 elsewhere.
 */
using UnityEngine;

public class LimitPlayerCameraFarPlane : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			GameObject.Find("TP_Cam").GetComponent<Camera>().far = 100f ;
		else
			GameObject.Find("TP_Cam").GetComponent<Camera>().far = 500f ;
	}
	
}
