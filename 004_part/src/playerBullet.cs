/*
 * Pushes its rigidbody along world +x once at start, with a force of bulletSpeed, which defaults
 * to 100.
 */
using System;
using UnityEngine;

[Serializable]
public class playerBullet : MonoBehaviour
{
	public float bulletSpeed;

    public playerBullet()
	{
		bulletSpeed = 100.0f; 
	}
	
	
    public virtual void Start()
	{
		rigidbody.AddForce(Vector3.right * bulletSpeed);
	}
	
	
    public virtual void Main()
	{
	}
}
