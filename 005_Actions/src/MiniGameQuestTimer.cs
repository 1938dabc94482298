/*
 * Shows the time left and target score of the active Play quest that matches the running mini game
 * and level, and hides the whole object when none matches. Start picks the quest once; Update then
 * rewrites the timer label from that quest's TimeLeft every frame.
 */
using UnityEngine;

public class MiniGameQuestTimer : MonoBehaviour {
	public UISprite icon;
	public UILabel timerLabel;
	public UISprite challengeIcon;
	public UILabel challengeLabel;
	
	private QuestList.Quest quest;

	// Use this for initialization
	public void Start () {
		foreach(QuestList.Quest aQuest in QuestManager.ActiveQuests)
		{
			// LevelIndex counts from zero while PlayLevel counts from one, hence the +1; the first
			// matching quest wins.
			if(aQuest.Category == QuestManager.Categories.Play && aQuest.ID == CurrentMiniGame.Name && aQuest.PlayLevel == (CurrentMiniGame.LevelIndex+1))
			{
				quest = aQuest;
				icon.spriteName = quest.ID;
				timerLabel.text = TimeFormat(quest.TimeLeft);
				ScoreList.MiniGames.Level levelScore = MiniGameScoreHandler.GetMiniGameLevel( MiniGameScoreHandler.GetMiniGame( aQuest.ID ).name, aQuest.PlayLevel );
				challengeLabel.text = levelScore.score.ToString();
				break;
			}
		}
		
		if(quest == null)
			gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(quest == null) return;
		timerLabel.text = TimeFormat(quest.TimeLeft);
	}
	
	string TimeFormat(float timeInSeconds)
	{
		System.TimeSpan ts = System.TimeSpan.FromSeconds(timeInSeconds);
		// Minutes drops whole hours, so 3725 seconds shows as 02:05.
		string timeString = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
		return timeString;
	}
}
