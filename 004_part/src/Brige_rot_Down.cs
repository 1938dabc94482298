/*
 * Once one is set elsewhere, plays the bridge animation and sound a single time, with two
 * latching.
 */
using  System;
using UnityEngine;

[Serializable]
public class Brige_rot_Down : MonoBehaviour {
	
	public bool one = false;
	public bool two;
	
	public virtual void Update()
	{
		if(one==true && two==false)
		{
		animation.Play("Level5_BrigeAnimation1");
		audio.Play();
		two = true;
		}
	}
}
