using UnityEngine;

public class TriggerEventsTemp : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// Runs the size check on scene start; it creates an uploader only when enough events are
		// stored.
		EventUploader.PushInfo ();
	}
}
