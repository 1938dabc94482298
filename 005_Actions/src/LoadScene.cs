using UnityEngine;

public class LoadScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Loads the named scene through the progress loader; meant to be called by name from UI
	/// messages.
	/// </summary>
	void Load(string scene)
	{
        ProgressLoadingLevel.loadLevel(scene,false);
	}
	
}
