/*
 * On wake, keeps only the object named by the stored player name active among the Player-tagged
 * objects, and leaves the scene unchanged if any of these is missing.
 */
using UnityEngine;

public class CharacterSelection : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		UpdatePlayerModel();
	}
	
	void UpdatePlayerModel () {
		string playerName = PlayerPrefsAll.ReadCurrentPlayerName();
		if (string.IsNullOrEmpty(playerName)) {
			return;
		}
		
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		if (players.Length == 0) {
			return;
		}
		
		// GameObject.Find sees only active objects, so this lookup has to run before the loop
		// below deactivates them.
		GameObject currentPlayer = GameObject.Find(playerName);
		if (currentPlayer == null) {
			return;
		}
		
		foreach (GameObject player in players) {
			player.SetActiveRecursively(false);
		}
		currentPlayer.SetActiveRecursively(true);
	}
}
