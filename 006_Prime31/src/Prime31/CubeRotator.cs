/*
 * Spins this object around its local forward axis at speed degrees per second, and
 * togglePauseRotation pauses or resumes the spin.
 */
using UnityEngine;

namespace Prime31
{
	public class CubeRotator : MonoBehaviour
	{
		public float speed = 15f;
		private Transform cube;
		private bool shouldRotate = true;
		
		
		void Start()
		{
			cube = transform.GetComponent<Transform>();
		}
		
		
		void Update()
		{
			if( shouldRotate )
				cube.Rotate( Vector3.forward, Time.deltaTime * speed );
		}
		
		
		public void togglePauseRotation()
		{
			Debug.Log( "toggle pause" );
			shouldRotate = !shouldRotate;
		}

	}
}
