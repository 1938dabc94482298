/*
 * Moves along its local forward axis at speed units per second and destroys itself once its world
 * x passes 8.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class weaponBall : MonoBehaviour
{
	public float speed;

	public weaponBall()
	{
		speed = 500f;
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		if (transform.position.x > 8f)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
