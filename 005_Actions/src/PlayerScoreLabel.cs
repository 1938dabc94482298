/*
 * Shows the stored Player_Score value in ScoreLabel, re-read every frame.
 */
using UnityEngine;

public class PlayerScoreLabel : MonoBehaviour {
	public UILabel ScoreLabel;
	
	void Update () {
		ScoreLabel.text = ProfilePrefs.GetInt("Player_Score").ToString();
	}
}
