/*
 * Snaps this object onto the tagged player's pose each frame, after movement updates have run.
 */
using UnityEngine;

public class CameraFixTo : MonoBehaviour {
	
	GameObject Player;
	public Transform Pos;
	Transform thisTransform = null;
	
	void Awake()
	{
		thisTransform = this.gameObject.transform;
	}
	
	// Use this for initialization
	void Start () {
		
		Player = GameObject.FindGameObjectWithTag("Player");
		// Replaces any Pos assigned in the Inspector.
		Pos = Player.transform;
		
	}
	
	void LateUpdate()
	{
		thisTransform.position = Pos.position;	
		thisTransform.rotation = Pos.rotation;
	}
}
