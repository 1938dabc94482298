/*
 * Start sets the scene name; StartFallDown loads that scene through the loader.
 */
using UnityEngine;

public class FallDown_Starter : MonoBehaviour {

	
	public string FallDownSceneName;
	
	// Use this for initialization
	void Start () {
		
		FallDownSceneName = "FallDown_scene";
	}
	
	
	void StartFallDown(){
		
		ProgressLoadingLevel.loadLevel(FallDownSceneName, false);
		
	}
}
