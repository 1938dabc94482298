using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component adds no runtime behaviour.
/// </summary>
public class ComicsFinishButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
