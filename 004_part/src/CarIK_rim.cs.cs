/*
 * Each frame, after other updates, pins this object to one of four follow transforms chosen by the
 * global wheel selection, then turns it toward a target.
 */
using UnityEngine;

[System.Serializable]
public class car_IK_rim : MonoBehaviour
{
	public Transform lookAt;
	
	public Vector3 lookRel;
	
	public Transform follow;
	
	
	public Transform follow1;
	
	public Transform follow2;
	
	public Transform follow3;
	
	public Vector3 followRel;
	
	
	public void LateUpdate ()
	{
		if(MTGlobals.selectWheels == 1)
		{
			// followRel is rotated into the followed transform's frame, so the offset turns with
			// it; a selection outside 1 to 4 leaves the position unchanged.
			transform.position = follow.position + follow.TransformDirection (followRel);
		}
		
		if(MTGlobals.selectWheels == 2)
		{
			transform.position = follow1.position + follow1.TransformDirection (followRel);
		}
		
		if(MTGlobals.selectWheels == 3)
		{
			transform.position = follow2.position + follow2.TransformDirection (followRel);
		}
		
		if(MTGlobals.selectWheels == 4)
		{
			transform.position = follow3.position + follow3.TransformDirection (followRel);
		}
		
		
		if (lookAt) 
		{
			// lookRel is added on top of the aim as a fixed Euler-angle adjustment.
			transform.LookAt (lookAt.position, lookAt.up);
	       	transform.localEulerAngles += lookRel;
	    }
	}
}
