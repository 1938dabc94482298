/*
 * Each frame, after other updates, snaps this object to one of four transforms chosen by the
 * global wheel selection, plus samRel1 applied in world space without rotation.
 */
using UnityEngine;

[System.Serializable]
public class car_IK_support : MonoBehaviour
{	
	public Transform sam1;
	
	public Transform sam2;
	
	public Transform sam3;
	
	public Transform sam4;
	
	public Vector3 samRel1;
	
	
	public void LateUpdate ()
	{
		if(MTGlobals.selectWheels == 1)
		{
			transform.position = sam1.position + samRel1;
		}
		
		if(MTGlobals.selectWheels == 2)
		{
			transform.position = sam2.position + samRel1;
		}
		
		if(MTGlobals.selectWheels == 3)
		{
			transform.position = sam3.position + samRel1;
		}
		
		if(MTGlobals.selectWheels == 4)
		{
			transform.position = sam4.position +samRel1;
		}
	}
}
