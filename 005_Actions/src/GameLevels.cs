/*
 * Stores per-game level settings for editing in the inspector: a game key plus an array of Level
 * records.
 */
using UnityEngine;

public class GameLevels : MonoBehaviour {

	[System.Serializable]
	public class Level
	{
		public string levelName;
		public string levelOpts;
		public int firstStar;
		public int secondStart;
		public int thirdStart;
		public string ________________;
		public int levelIndex;
		public int maxScore;
		public string levelNum;
		public bool locked;	
	}
	
	public MiniGameScoreHandler.MiniGames AppKey;
	public string appKey;
	public Level[] levels;
	
}
