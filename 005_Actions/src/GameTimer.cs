/*
 * Adds frame time to a running total each frame and sends the total to this object as a
 * bt_updateTimer message.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	
	float TimeLeft;
	
	void Update () {
		TimeLeft +=  Time.deltaTime;
		
		gameObject.SendMessage("bt_updateTimer" , TimeLeft);
	}
}
