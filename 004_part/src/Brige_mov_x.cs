/*
 * Moves the object back and forth along its local x axis at speed units per second. It pauses at
 * each end until a wait counter passes waittime, and the one and two flags pick the direction.
 */
using  System;
using UnityEngine;

[Serializable]
public class Brige_mov_x : MonoBehaviour {
	
	private bool one = true;
	private bool two;
	
	public float a;
	public float a1;
	public float b;
	public float b1;
	public float speed = 1.5f;
	
	private float wai;
	
	public float waittime;
	
	
	public virtual void Update()
	{
		audio.volume = MTGlobals.uni_mastervolume;
		if(transform.localPosition.x <= a && one)
		{
		float temp = transform.localPosition.x + Time.deltaTime * speed;
		Vector3 pos = transform.localPosition;
		pos.x = temp;
		transform.localPosition = pos;
		}
		if(transform.localPosition.x >= a1)
		{
			if(wai > waittime)
			{
				wai=0;
				one = false;
				two = true;
			}
			// The counter grows at twice real time, so a waittime of 3 gives about a 1.5 second
			// pause. The same wai serves both ends and is reset when the direction flips.
			wai += 2*Time.deltaTime;
		}
		if(transform.localPosition.x >= b && two)
		{
		float temp1 = transform.localPosition.x - Time.deltaTime * speed;
		Vector3 pos1 = transform.localPosition;
		pos1.x = temp1;
		transform.localPosition = pos1;
		}
		if(transform.localPosition.x <= b1)
		{
			if(wai > waittime)
			{
			wai=0;
			one = true;
			two = false;
		}
		wai += 2*Time.deltaTime;
		}
		
		
	}
}
