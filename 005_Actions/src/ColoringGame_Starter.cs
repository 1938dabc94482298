/*
 * Sets the colouring scene name and loads that scene on request.
 */
using UnityEngine;

public class ColoringGame_Starter : MonoBehaviour {
	public string ColoringSceneName;
	
	// Use this for initialization
	void Start () {
		
		
		// Replaces any value set in the inspector.
		ColoringSceneName = "Coloring_Level_01";
	}
	
	
	private void StartColoring()
	{
		ProgressLoadingLevel.loadLevel(ColoringSceneName,false);
	}
}
