using  System;
using UnityEngine;

[Serializable]
public class Brige_Holder : MonoBehaviour {
	
	public bool objectsleep = true;
	
	public virtual void FixedUpdate()
	{
		// The bridge is held kinematic while objectsleep is set; Sphere_Ball clears it to let
		// the bridge fall.
		if(rigidbody) rigidbody.isKinematic = objectsleep;
	}
}
