using UnityEngine;

/// <summary>
/// Empty behaviour with no effect at run time.
/// </summary>
public class BowsAndArrows_ArrowManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
