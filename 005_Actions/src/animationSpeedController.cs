/*
 * Sets every animation state on this object's Animation to SpeedMultiplier once, at Start.
 */
using UnityEngine;

public class animationSpeedController : MonoBehaviour {

	public float SpeedMultiplier;
	
	// Use this for initialization
	void Start () {
		foreach (AnimationState anim in animation) {
           anim.speed = SpeedMultiplier;
 		}
	}
}
