/*
 * Breakable prop that starts asleep with a mass of 0.1. When a Car hits it while the shared motor
 * speed is above 80, it adds a Rigidbody, optionally swaps in mes, and is destroyed at once or
 * after 10 seconds.
 */
using UnityEngine;

[System.Serializable]
public class Rigidbody_Sleep : MonoBehaviour

{

public float weg=.1f;
public Mesh mes;
public bool killme=false;


#region Functions

// Use this for initialization
void  Start ()

{

	rigidbody.Sleep();
	rigidbody.mass=.1f;
	
	}
	

void OnCollisionEnter (Collision other)
{
Car c = other.gameObject.GetComponent(typeof(Car)) as Car;
		if (c && MTGlobals.CarMotorspeed>80)
		{
		gameObject.AddComponent("Rigidbody");
		rigidbody.mass=.1f;
		
		if(mes)
		((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = mes;
		
		if(killme)
		Destroy(gameObject);
		else
		Destroy(gameObject, 10);
		}
}

#endregion
}
