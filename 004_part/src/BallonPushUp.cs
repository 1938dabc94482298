using UnityEngine;

[System.Serializable]
public class BallonPushUp : MonoBehaviour
{
	public float pushUp = 5.0f;
	
	public virtual void FixedUpdate ()
	{
		// The balloons keep lifting the boy; OldBoyControl removes this when he dies.
		rigidbody.AddForce (new Vector3(0,pushUp,0));
	}
}
