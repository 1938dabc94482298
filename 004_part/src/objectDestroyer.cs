/*
 * Destroys any object whose collider enters this object's trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class objectDestroyer : MonoBehaviour
{
   
	public virtual void OnTriggerEnter(Collider Object)
	{
		Destroy(Object.gameObject);
	}
	
	
    public virtual void Main()
	{
	}
}
