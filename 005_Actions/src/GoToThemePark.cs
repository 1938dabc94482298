/*
 * Loads the scene named by MainSceneName through ProgressLoadingLevel.loadLevel.
 */
using UnityEngine;

public class GoToThemePark : MonoBehaviour {
	public string MainSceneName;
	
	void GoToThemeParkScene(){
		ProgressLoadingLevel.loadLevel(MainSceneName, false);
	}
}
