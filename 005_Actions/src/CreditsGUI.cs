using UnityEngine;


/// <summary>
/// Empty behaviour; attaching it to an object has no effect at runtime.
/// </summary>
public class CreditsGUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
