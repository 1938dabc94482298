using UnityEngine;

[System.Serializable]
public class BallonPush : MonoBehaviour
{
	public float push = 5.0f;
	
	public virtual void FixedUpdate ()
	{
		// The balloons keep pushing the boy forward; OldBoyControl removes this when he dies.
		rigidbody.AddForce (new Vector3(push,0,0));
	}
}
