/*
 * One second after Start, checks each active Play quest once and reports it via
 * QuestManager.MiniGamePlayed with 500 when the saved score meets the level target, the game-over
 * flag equals 1, and the previous scene name contains the quest ID.
 */
using UnityEngine;

public class MiniGamePlayQuestWatcher: MonoBehaviour   {

	// Use this for initialization
	void Start () {
	    
		Invoke ("Watcher", 1);
	}
	
	void Watcher()
	{
		for(int i=0; i < QuestManager.ActiveQuests.Count; i++)
		{
			if(QuestManager.ActiveQuests[i].Category == QuestManager.Categories.Play)
			{
				QuestList.Quest Quest =  QuestManager.ActiveQuests[i];
				// Saved keys use PlayLevel minus one but the target lookup uses PlayLevel; for
				// PlayLevel 2, keys read index 1.
				int GameOver = ProfilePrefs.GetInt(Quest.ID + "_LevelIndex_" + (Quest.PlayLevel-1) + "_GameOver", 0);
				int Score = ProfilePrefs.GetInt(Quest.ID + "_LevelScore_" + (Quest.PlayLevel-1), 0);
				
				ScoreList.MiniGames.Level miniGameLevel = MiniGameScoreHandler.GetMiniGameLevel(MiniGameScoreHandler.GetMiniGame(Quest.ID).name, Quest.PlayLevel);
				
				if(Score >= miniGameLevel.score && GameOver ==1)
				{
					// Comparison ignores case on both sides.
					if(GUI_Manager.PreviousScene.ToLower().Contains(Quest.ID.ToLower()))
					{
						QuestManager.MiniGamePlayed (Quest.ID, 500);
					}
				}
			}
		}
	}
}
