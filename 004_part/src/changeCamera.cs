/*
 * Trigger volume that sets the linked camera's changecameratarget to 3 when a carbody or Car
 * enters and back to 1 when one leaves.
 */
using System;
using UnityEngine;
[Serializable]
public class changeCamera : MonoBehaviour
{
	public CameraFollowing cam;

	public changeCamera()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		Car car = (Car)other.gameObject.GetComponent(typeof(Car));
		// Either component qualifies. The != test skips writing a value that is already set.
		if (((bool)carbody || (bool)car) && cam.changecameratarget != 3)
		{
			cam.changecameratarget = 3;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		Car car = (Car)other.gameObject.GetComponent(typeof(Car));
		// The first qualifying object to leave sets it to 1, even if another is still inside.
		if (((bool)carbody || (bool)car) && cam.changecameratarget != 1)
		{
			cam.changecameratarget = 1;
		}
	}

	public virtual void Main()
	{
	}
}
