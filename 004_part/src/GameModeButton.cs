/*
 * Menu button that turns green on hover, white on exit, and on click loads the scene that matches
 * whichever mode flags are set.
 */
using UnityEngine;

[System.Serializable]
public class GameModeButton : MonoBehaviour {
	public bool TwoPlayer;
	public bool OnePlayerEasy;
	public bool OnePlayerHard;
	
	public virtual void OnMouseEnter () {
		if (TwoPlayer == true) {
			renderer.material.color = Color.green;
		}
		
		if (OnePlayerEasy == true) {
			renderer.material.color = Color.green;
		}
		
		if (OnePlayerHard == true) {
			renderer.material.color = Color.green;
		}
	}
	
	public virtual void OnMouseExit () {
		renderer.material.color = Color.white;
	}
	
	/// <summary>
	/// Flags are checked in the order TwoPlayer, OnePlayerEasy, OnePlayerHard, and each one that is
	/// set makes its own loadLevel call.
	/// </summary>
	public virtual void OnMouseUp () {
		if (TwoPlayer == true) {
			ProgressLoadingLevel.loadLevel ("TwoPlayer");
		}
		
		if (OnePlayerEasy == true) {
			ProgressLoadingLevel.loadLevel ("OnePlayerEasy");
		}
		
		if (OnePlayerHard == true) {
			ProgressLoadingLevel.loadLevel ("OnePlayerHard");
		}
	}
}
