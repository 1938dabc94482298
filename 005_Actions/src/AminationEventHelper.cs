using UnityEngine;


public class AminationEventHelper : MonoBehaviour {

	//animation evt objects
	public GameObject target;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sends the event's string to target as a method name.
	/// </summary>
	void Message( string command){
		target.SendMessage(command);
	}
}
