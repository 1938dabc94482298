using UnityEngine;

public class GameMenuController : MonoBehaviour
{
	public GameLevels levels;	
	
	void Start()
	{
		if (!levels)
		{
			levels = FindObjectOfType(typeof(GameLevels)) as GameLevels;	
		}
		// appKey prefixes every saved key, so it must be set before any read. The enum name
		// Ludo is stored as "3DLudo".
		levels.appKey = levels.AppKey.ToString();
		
	if (levels.AppKey == MiniGameScoreHandler.MiniGames.Ludo)
	{
		levels.appKey = "3DLudo";
	}
		
		int index =1;
		foreach (GameLevels.Level level in levels.levels)
		{
			// defaulting score to 0 to make it simpler in the main code 
			level.maxScore = ProfilePrefs.GetInt(levels.appKey + "_LevelScore_Max_" + level.levelIndex,0);
			index++;
		}
	
		// Back from the level whose run is over, the dialogue tells how it went.
		if (ProfilePrefs.GetInt(levels.appKey + "_GameOver", 0) == 1 && GUI_Manager.PreviousScene == levels.levels[ProfilePrefs.GetInt(levels.appKey + "_LevelIndex", 0)].levelName)
			OnGameOver();
	}
	
	/// <summary>
	/// Uses the index LoadLevel saved and that level's last score to pick the dialogue.
	/// </summary>
	private void OnGameOver()
	{
	
	// we need to send different dialogue if they won poorly than if they won well
	int currentLevelIndex = ProfilePrefs.GetInt(levels.appKey + "_LevelIndex", 0);			
	int currentLevelScore = ProfilePrefs.GetInt(levels.appKey + "_LevelScore_"+currentLevelIndex, 0);			
	if (currentLevelScore < MiniGameScoreHandler.OneStarScore)
	{		
		GUI_Manager.DialogueGUIGO.SendMessage("Setup",DialogueManager.DialogueCategories.GamePoorlyPlayed);
	}	
	else
	{
		GUI_Manager.DialogueGUIGO.SendMessage("Setup",DialogueManager.DialogueCategories.GameWellPlayed);
	}
	}
	
	
	/// <summary>
	/// arg is the zero-based index from the button. Non-numeric or out-of-range values load
	/// nothing.
	/// </summary>
	private void LoadLevel(string arg)
	{
		int levelIndex = -1;
		if(int.TryParse(arg, out levelIndex))
		{			
			if(levelIndex < 0 || levelIndex >= levels.levels.Length)
				return;
	  		string levelName = levels.levels[levelIndex].levelName;
			
			// Clears the last score and the game-over flag so the new run starts from zero.
			ProfilePrefs.SetInt(levels.appKey +"_LevelScore_"+levelIndex, 0);
			ProfilePrefs.SetInt(levels.appKey +"_LevelIndex", levelIndex);
			
				ProfilePrefs.SetInt(levels.appKey +"_GameOver", 0);			
			
			ProfilePrefs.SetString(levels.appKey +"_LevelOpts", levels.levels[levelIndex].levelOpts);
			int levelOptsInt = 0;
			// A levelOpts that is not a number is stored as 0.
			int.TryParse( levels.levels[levelIndex].levelOpts, out levelOptsInt);
			ProfilePrefs.SetInt(levels.appKey +"_LevelOptsInt", levelOptsInt);
				
			CurrentMiniGame.Reset(levels.appKey,levelIndex);
			
			CurrentMiniGame.levels = new System.Collections.Generic.List<CurrentMiniGame.Level>();
			for (int i = 0; i < levels.levels.Length; i++)
			{	
				CurrentMiniGame.Level l = new CurrentMiniGame.Level();
				l.levelName 		= levels.levels[i].levelName;
				l.levelIndex 		= levels.levels[i].levelIndex;
				l.levelOpts 		= levels.levels[i].levelOpts;
				l.levelNum			= levels.levels[i].levelNum;
				l.firstStar			= levels.levels[i].firstStar;
				l.secondStart		= levels.levels[i].secondStart;
				l.thirdStart		= levels.levels[i].thirdStart;		
				l.maxScore			= levels.levels[i].maxScore	;
				l.locked			= levels.levels[i].locked;	
				
				CurrentMiniGame.levels.Add(l);
			}
			
			// On mobile the level goes through EmptyScene first, with the real scene kept in
			// SceneToBeLoaded.
			if ((Application.platform == RuntimePlatform.IPhonePlayer)||
				(Application.platform == RuntimePlatform.Android))
			{				
				GUI_Manager.SceneToBeLoaded = levelName;			
				levelName = "EmptyScene";
			}		
			
			ProgressLoadingLevel.loadLevel(levelName);
		}
	}
	
}
