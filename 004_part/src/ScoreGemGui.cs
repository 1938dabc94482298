/*
 * Counts Gemme triggers and sets CurrentMiniGame.Score to gems times
 * MiniGameScoreHandler.OneStarScore; Start copies the raw gem count instead.
 */
using UnityEngine;

[System.Serializable]
public class ScoreGemGui : MonoBehaviour
{
	public int countgems ;
	
	public virtual void Start()
	{
		CurrentMiniGame.Score = GuiGems.scoregem;
	}
	
	public virtual void OnTriggerEnter (Collider other)											
	{
		if (other.tag == "Gemme")
		{
			countgems++;
			GuiGems.scoregem++;
			CurrentMiniGame.Score = GuiGems.scoregem * MiniGameScoreHandler.OneStarScore;
		}
	}
}
