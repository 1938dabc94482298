using UnityEngine;

/// <summary>
/// Menu screen component with no behaviour yet; Awake and Start are empty.
/// </summary>
public class MenuGUI : MonoBehaviour {

	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
}
