/*
 * On Awake, builds the Rope on this object from its position to CfgRopeEndPosition, which is read
 * in local space. It then hangs CfgConnectedRigidbody from the last link, with the link colliders
 * set to ignore that body's collider.
 */
using UnityEngine;
using Level.Physics;

namespace Level.Physics
{
	public class LevelGeometryRope : MonoBehaviour
	{
		public Rigidbody CfgConnectedRigidbody;
		public Vector3 CfgRopeEndPosition;
		
		private void Awake ()
		{
			Rope myRope = gameObject.GetComponent<Rope> ();
			myRope.Initialize (transform.position, transform.TransformPoint (CfgRopeEndPosition));
			
			foreach (RopeLink r in myRope) {
				UnityEngine.Physics.IgnoreCollision (r.collider, CfgConnectedRigidbody.collider);	
			}
			
			myRope.AttachRigidbody (CfgConnectedRigidbody);
		}
	}
}
