/*
 * On each collision, spawns the struck object's PrefabOnObject prefab at every contact point,
 * facing along that contact's normal; nothing spawns if that component or its prefab is missing.
 */
using System;
using UnityEngine;

[Serializable]
public class InstantiateOnCollision : MonoBehaviour
{
	
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
	}
	
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		PrefabOnObject emitter = (PrefabOnObject)collision.collider.gameObject.GetComponent( "PrefabOnObject" );
		if( emitter != null && emitter.prefab != null )
		{
			//instantiating the particles at every point of contact
			foreach( ContactPoint contact in collision.contacts )
			{
				Instantiate(emitter.prefab, contact.point, Quaternion.LookRotation(contact.normal) );
			}
			
		}
	}
	
	
    public virtual void Main()
	{
	}
}
