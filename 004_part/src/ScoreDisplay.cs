/*
 * Shows one saved tally in a child TextMesh every frame, chosen by which flag is set.
 */
using UnityEngine;

[System.Serializable]
public class ScoreDisplay : MonoBehaviour {
	public bool PlayerOne = false;
	public bool PlayerTwo = false;
	public bool Computer = false;
	public bool Tie = false;
	
	public virtual void Update () {
		if (PlayerOne == true) {
			// Only this branch floors the stored float to an int, so 3.0 becomes 3, and also
			// copies it into CurrentMiniGame.Score.
			float temF = ProfilePrefs.GetFloat("PlayerOne");
			int temO = Mathf.FloorToInt (temF);
			CurrentMiniGame.Score = temO;
			TextMesh Score = (TextMesh) GetComponentInChildren (typeof(TextMesh));
			Score.text = temO.ToString();
		}
		
		if (PlayerTwo == true) {
			TextMesh Score = (TextMesh) GetComponentInChildren (typeof(TextMesh));
			// The other tallies print the float directly through ToString.
			Score.text = ProfilePrefs.GetFloat("PlayerTwo").ToString();
		}
		
		if (Computer == true) {
			TextMesh Score = (TextMesh) GetComponentInChildren (typeof(TextMesh));
			Score.text = ProfilePrefs.GetFloat("Computer").ToString();
		}
		
		if (Tie == true) {
			TextMesh Score = (TextMesh) GetComponentInChildren (typeof(TextMesh));
			Score.text = ProfilePrefs.GetFloat("Tie").ToString();
		}
		
	}
}
