using UnityEngine;

/// <summary>
/// Start is empty, so this component performs no setup of its own.
/// </summary>
public class SetupPushNotifications : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
}
