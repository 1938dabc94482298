/*
 * Adds ScoreToAdd to the static score every scorePeriod seconds, starting at once, while the
 * player still has health, and reports the total to CurrentMiniGame.
 */
using UnityEngine;
[System.Serializable]
public class scoreBB : MonoBehaviour {
	[System.NonSerialized]
	public static float score;
	public float scorePeriod = 5.0f;
	public int ScoreToAdd;

	public virtual void Start () {
		score = 0.0f;
		InvokeRepeating("ScoreUp",0,scorePeriod);
	}


	public virtual void ScoreUp (){
		if (playerScript.health > 0){
			score += ScoreToAdd;
			CurrentMiniGame.Score = (int)score;
		}
	}
}
