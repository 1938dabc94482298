using UnityEngine;

[System.Serializable]
public class ScoreController : MonoBehaviour
{
	public int score;				// Total score
	public int scoreMultiplier = 1;	// Each save pays its points times this

	/// <summary>
	/// Add points for a save, times the multiplier
	/// </summary>
	/// <param name="points">Points</param>
	public void AddScore (int points)
	{
		score += points * scoreMultiplier;
	}
}
