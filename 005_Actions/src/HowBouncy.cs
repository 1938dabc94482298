using UnityEngine;

/// <summary>
/// Test component; bounce is only read in the Inspector.
/// </summary>
public class HowBouncy : MonoBehaviour {

	public float bounce;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
