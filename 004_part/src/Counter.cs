/*
 * Keeps the match tallies in static fields shared across scenes, hands them to ProfilePrefs every
 * frame, and forwards every second turn to the GameCamera object.
 */
using UnityEngine;

[System.Serializable]
public class Counter : MonoBehaviour {

public static int PlayerOneWins = 0;
public static int PlayerTwoWins = 0;
public static int Computer = 0;
public static int Tie = 0;
public static int turn = 0;

public void Awake()
{
float time = Time.time;
GameObject obj = GameObject.Find("Counter");
GameObject obj02 = GameObject.Find("PlayGame");
DontDestroyOnLoad(gameObject);
	// A PlayGame object in the scene resets every tally except Computer.
	if (obj02) {
		PlayerOneWins = 0;
		PlayerTwoWins = 0;
		Tie = 0;
		turn = 0;
	}
if (obj && time > 0)
Destroy(gameObject);
                
}
             
        
void Update (){
	ProfilePrefs.SetFloat("PlayerOne", (float)PlayerOneWins);
	ProfilePrefs.SetFloat("PlayerTwo", (float)PlayerTwoWins);
	ProfilePrefs.SetFloat("Computer", (float)Computer);
	ProfilePrefs.SetFloat("Tie", (float)Tie);
	
	// When turn reaches 2, GameCamera receives Turn and the count starts again.
	if (turn == 2) {
		GameObject.Find ("GameCamera").SendMessage ("Turn");
		turn = 0;
	}
}
}
