/*
 * Static scene navigation through ProgressLoadingLevel, plus the totals and lost flag that persist
 * across scene loads.
 */
using System;
using UnityEngine;

public class SceneManager : UnityEngine.Object {
	public static int totalCansKnocked = 0; 
	public static int totalCansPossible;
	public static bool gameLost;
	
	public static void GotoNextScene(){

		// From the last scene this wraps to scene 0, so with five scenes, scene 4 leads back to 0.
		if (Application.loadedLevel >= Application.levelCount - 1) {
			ProgressLoadingLevel.loadLevel(0,false);
		} else {
			ProgressLoadingLevel.loadLevel(Application.loadedLevel + 1,false);
		}
	}
	
	public static void GotoFirstScene(){
		ProgressLoadingLevel.loadLevel(0);
	}
	
	public static void GotoLastScene(){
		gameLost = true;
		ProgressLoadingLevel.loadLevel(Application.levelCount - 1, false);
	}
	
	public static void RestartCurrentScene () {
		ProgressLoadingLevel.loadLevel(Application.loadedLevel, false);
	}
}
