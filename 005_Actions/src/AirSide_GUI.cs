/*
 * Each frame while playing, copies score, points, time, rockets and bonus time from
 * AirSide_Manager into CurrentMiniGame and scales a score bar. Once the state leaves Playing, it
 * reports the result instead. Start picks mobile controls by platform and hides the win and lose
 * screens.
 */
using UnityEngine;

public class AirSide_GUI : MonoBehaviour {
	public GameObject[] MobileControls;
	public GameObject[] WinScreen;
	public GameObject[] LoseScreen;
			
	public UILabel WinScoreLabel;	
	public Transform ScoreBar_Green;

	void Start () 
	{
		if(Application.platform == RuntimePlatform.Android || 
			Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			AirSide_Manager.OnMobile = true;
		}
		else 
		{
			AirSide_Manager.OnMobile = false;
		}		
		SetState(MobileControls, AirSide_Manager.OnMobile);
		
		if(WinScoreLabel)  
		{
			WinScoreLabel.text = AirSide_Manager.WinScore.ToString();	
		}		
		
		foreach(GameObject g in WinScreen) 
		{
			g.SetActiveRecursively(false);
		}			
		foreach(GameObject g in LoseScreen) 
		{
			g.SetActiveRecursively(false);
		}			
	}
		
	void Update () 
	{
		if(AirSide_Manager.GameState == AirSide_Manager.AirSide_GameStates.Playing) 
		{
			UpdateGUI();	
		}
		else 
		{
			FinishLevel();
		}
	}

	void UpdateGUI() 
	{
		CurrentMiniGame.PlayerPoints = AirSide_Manager.PlayerPoints;
		// The displayed score is the raw score times this minigame's factor, truncated to an int.
		CurrentMiniGame.Score = (int)(AirSide_Manager.Score * MiniGameScoreHandler.factors[MiniGameScoreHandler.AirSideScroller]);
		CurrentMiniGame.TimeLeft = AirSide_Manager.SecondsLeft;
		CurrentMiniGame.Lives = AirSide_Manager.RocketsLeft;
		
		if(AirSide_Manager.BonusTimeLeft > 0f) {
			CurrentMiniGame.BonusText = AirSide_Manager.TimeFormat(AirSide_Manager.BonusTimeLeft);
		}
		else { CurrentMiniGame.BonusText = string.Empty; }

		if(ScoreBar_Green) {
			// Bar height is the fraction of WinScore reached times 254, capped at 254, so a score
			// of 300 out of 600 gives 127.
			float barHeight = 254 * (float)((float)AirSide_Manager.Score / (float)AirSide_Manager.WinScore);
			barHeight = Mathf.Clamp(barHeight, 0, 254);
			ScoreBar_Green.localScale = new Vector3(ScoreBar_Green.localScale.x, barHeight, 1);
		}		
	}

	void FinishLevel() 
	{
		bool won = false;
		// A Lose state never counts as a win, even with enough score. Any other non-playing state,
		// Waiting included, counts as a win once Score reaches WinScore. This runs every frame
		// after play ends.
		if(AirSide_Manager.Score >= AirSide_Manager.WinScore &&
			AirSide_Manager.GameState != AirSide_Manager.AirSide_GameStates.Lose) {
			won = true;	
		}
		CurrentMiniGame.Won = won;
		CurrentMiniGame.Finished = true;
	}
	
	void SetState(GameObject[] Objects, bool state)
	{
		foreach (GameObject g in Objects)
		{
			g.SetActiveRecursively(state);
		}
	}		
}
