/*
 * When a collider enters this segment's trigger, sends OnEnterRope with this segment's GameObject
 * to the entering object. Exiting does nothing.
 */
using UnityEngine;

public class RopeSegmentBehaviour : MonoBehaviour {
	public int segmentNumber;

	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.transform)
		{
			collision.gameObject.transform.gameObject.SendMessage("OnEnterRope", this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnTriggerExit(Collider collision)
	{
	}
}
