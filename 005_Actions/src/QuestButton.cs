/*
 * Fills one row of the quest list. Setup writes the instructions and, for Play quests, the level
 * and target score, then appends the quest's remarks once it is in the completed list. Update
 * rewrites the timer every frame, so quest must be assigned before the first Update.
 */
using UnityEngine;

public class QuestButton : MonoBehaviour {
	public UILabel InstructionsLabel;
	public UILabel RemarksLabel;
	public UILabel timerLabel;
	public UISprite HintSprite;
	public GameObject[] FinishedGUI;
	public QuestList.Quest quest;
	
	public void Setup()
	{
		if(quest.Category == QuestManager.Categories.Map)
		{
			// Map quests hide the timer by making it transparent, but Update still writes its
			// text.
			timerLabel.alpha = 0;
		}
		InstructionsLabel.text = quest.Instructions;
		RemarksLabel.text = string.Empty;
		if(quest.Category == QuestManager.Categories.Play)
		{
			ScoreList.MiniGames.Level levelScore = MiniGameScoreHandler.GetMiniGameLevel( MiniGameScoreHandler.GetMiniGame( quest.ID ).name, quest.PlayLevel ); 
			RemarksLabel.text = "Play Level : " + quest.PlayLevel + " and get Score : " + levelScore.score;
		}
		if(QuestManager.QuestsCompleted.Contains(quest))
		{
			RemarksLabel.text += "\n" + quest.Remarks;
		}
	}
	
	// Update is called once per frame
	void Update () {
		timerLabel.text = TimeFormat(quest.TimeLeft);
	}
	
	string TimeFormat(float timeInSeconds)
	{
		System.TimeSpan ts = System.TimeSpan.FromSeconds(timeInSeconds);
		string timeString = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
		return timeString;
	}
}
