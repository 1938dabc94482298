/*
 * When hit by an object named "Sphere", pushes its body away from each contact point along the
 * negated normal, using an impulse that scales with its current speed.
 */
using System;
using UnityEngine;

[Serializable]
public class bounce : MonoBehaviour
{
   
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
	}
	
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		int index;
		ContactPoint[] contacts;
		int count;
		if(collision.collider.gameObject.name == "Sphere"){
			index = 0;
			contacts = collision.contacts;
			count = contacts.Length;
			while(index < count)
			{
				// Example: a sphere moving at speed 4 gets an impulse of magnitude 4 against the
				// unit normal at each contact, so several contacts add several impulses.
				contacts[index].otherCollider.rigidbody.AddForce((- 1)*contacts[index].normal * contacts[index].otherCollider.rigidbody.velocity.magnitude,ForceMode.Impulse);
				index++;
			}
		}
	}
	
	
    public virtual void Main()
	{
	}
}
