using UnityEngine;

/* FRUIT CUTTER GUI */

public class FruitCutter_GUI : MonoBehaviour {
	
	public GameObject[] GameOverGUI;
	
	// Use this for initialization
	void Start () {
		// Set game over screen to false.
		MiniGame_Helper.SetState(GameOverGUI, false);
	}
	
	// Update is called once per frame
	void Update () {
		// Once the game is finished these values are frozen.
		if (CurrentMiniGame.Finished == true) return;
		
		CurrentMiniGame.Score = FruitCutter_Manager.Score;
		CurrentMiniGame.TimeLeft = FruitCutter_Manager.SecondsLeft;
		// The cast drops any fractional health.
		CurrentMiniGame.Lives = (int) FruitCutter_Manager.Health;
		
		// Show game over screen on game over.
		if (FruitCutter_Manager.GameState == FruitCutter_Manager.GameStates.GameOver) {
			MiniGame_Helper.SetState(GameOverGUI, true);
		}
	}
}
