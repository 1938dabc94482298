/*
 * On the first carbody entry, starts the break animation on both cam and camtar, but only if
 * cam.changecameratarget is 1 at that moment.
 */
using System;
using UnityEngine;
[Serializable]
public class changeCamera_Animation : MonoBehaviour
{
	public CameraFollowing cam;

	public CameraTarget camtar;

	private bool ones;

	public changeCamera_Animation()
	{
		ones = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		if ((bool)carbody && ones)
		{
			if (cam.changecameratarget == 1)
			{
				cam.camerabreakanimation = true;
				camtar.cameratargeranimation = true;
			}
			// ones is cleared even when the target isn't 1, so later entries never start it.
			ones = false;
		}
	}

	public virtual void Main()
	{
	}
}
