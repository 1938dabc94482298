/*
 * Sets up a round in Awake. It clears the shared state, then fills in AirSide_Manager's spawn
 * rate, follow flag, win score, one minute of time and the player's health from stored level
 * settings. Finally it loads the environment and sets the state to Playing.
 */
using UnityEngine;

public class AirSide_LevelManager : MonoBehaviour {
	public int NumberOfLevels;
		
	public Object[] LevelEnvironments;
	private int environmentIndex;
	
	private int levelIndex;
	private int LevelOpt;
	private float MinutesGiven = 1f;
	
	void Awake () 
	{
		AirSide_Manager.Reset();
		AirSide_Manager.NumberOfLevels = NumberOfLevels;
		LevelOpt = int.Parse(ProfilePrefs.GetString(MiniGameScoreHandler.AirSideScroller + "_LevelOpts"));
		levelIndex = ProfilePrefs.GetInt(MiniGameScoreHandler.AirSideScroller + "_LevelIndex");
		
		// Level index 5 gives a rate of 10. Indexes up to 2 get the floor of 5, and indexes of 20
		// and above get the cap of 40.
		AirSide_Manager.EnemySpawnRate = Mathf.Clamp(levelIndex * 2.0f, 5.0f, 40.0f);
						
		// A LevelOpt above 5 turns on following, and each LevelOpt point adds 200 to the win
		// score.
		AirSide_Manager.EnemyFollow = (LevelOpt > 5 ? true : false);
		AirSide_Manager.WinScore = LevelOpt * 200;
		AirSide_Manager.SecondsLeft = MinutesGiven * 60;
		AirSide_Manager.PlayerPoints = 0;
		AirSide_Manager.Score = 0;
		AirSide_Manager.PlayerHealth = 10;
		
		LoadLevelEnvironment();
		AirSide_Manager.GameState = AirSide_Manager.AirSide_GameStates.Playing;
		SetPlatform();
	}
	
	void LoadLevelEnvironment () 
	{
		if(LevelEnvironments.Length == 0) return;
		// Levels share environments in groups: 10 levels and 3 environments give groups of 3, so
		// level 7 uses environment 2 and level 9 loads none.
		int groups = NumberOfLevels / LevelEnvironments.Length;
		environmentIndex = levelIndex / groups;
		if(environmentIndex < LevelEnvironments.Length) {
			Instantiate(LevelEnvironments[environmentIndex], new Vector3(0,0,0), new Quaternion (0,0,0,0));
		}		
	}
	
	void SetPlatform ()
	{
			AirSide_Manager.OnMobile = true;
			Debug.Log("On Mobile");
	}
}
