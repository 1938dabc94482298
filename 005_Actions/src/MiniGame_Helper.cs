using System;
using UnityEngine;

public static class MiniGame_Helper {

	public static string TimeFormat(float timeInSeconds){
		TimeSpan t = TimeSpan.FromSeconds( timeInSeconds );
		
		// Hours are dropped and partial seconds truncated: 3725 seconds gives 02:05.
		string answer = t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
		
		return answer;
	}
	
	/// <summary>
	/// This function sets the active state of an array of gameobjects
	/// </summary>
	public static void SetState(GameObject[] objects, bool state) {
		// Children of each object change state too.
		foreach (GameObject obj in objects) {
			obj.SetActiveRecursively(state);
		}
	}
	
}
