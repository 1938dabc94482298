/*
 * Records the loaded scene's name at Start and reloads it when RestartThisLevel runs.
 */
using System.Diagnostics;
using UnityEngine;

public class RestartLevel : MonoBehaviour {
	public string LevelName;
	
	void Start(){
		LevelName = Application.loadedLevelName;
		UnityEngine.Debug.Log(LevelName);
	}
	
	void RestartThisLevel(){
		ProgressLoadingLevel.loadLevel(LevelName, false);
	}
}
