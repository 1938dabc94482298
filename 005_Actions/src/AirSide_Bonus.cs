/*
 * Moves a bonus pickup left every frame at a speed the spawning enemy sets through a SetSpeed
 * message; until that message arrives, the speed is zero.
 */
using UnityEngine;

public class AirSide_Bonus : MonoBehaviour {
	private float Speed;
	private Vector3 MoveVector; 
	private Transform thisTransform;
	
	void Awake () 
	{
		thisTransform = gameObject.transform;
	}
	
	void SetSpeed (float speed)
	{
		Speed = speed;
	}
	
	void Update () 
	{
		MoveVector = thisTransform.position + Vector3.left * Speed * Time.deltaTime;		
		thisTransform.position = MoveVector;		
	}
}
