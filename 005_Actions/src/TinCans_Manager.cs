/*
 * Static store for the tin-can game's score, cans dropped and balls left. The setters copy the
 * score into CurrentMiniGame.Score and the cans dropped into CurrentMiniGame.PlayerPoints.
 */
using UnityEngine;

public static class TinCans_Manager{
	public static int Score = 0;
	public static UILabel ScoreLabel;
	public static int BallsLeft = 0;
	public static UILabel BallsLeftLabel;
  	public static int Bonus = 0;
  	public static UILabel BonusLabel;
  	public static int CansDropped = 0;
  	public static UILabel CansDroppedLabel;
  	public static UILabel FeedbackLabel;
	
	/// <summary>
	/// Replays the stored values through the setters and clears the bonus text, so TinCans_GUI must
	/// already have assigned BonusLabel.
	/// </summary>
	public static void ResetGUI() {
		SetScore(Score);
		SetCansDropped(CansDropped);
		SetBallsLeft(BallsLeft);
		
		
		BonusLabel.text = string.Empty;
	}
	
	public static void SetScore(int score) {
		Score = score;
		CurrentMiniGame.Score = Score;
	}
	
	public static void SetCansDropped(int cansDropped) {
		CansDropped = cansDropped;
		CurrentMiniGame.PlayerPoints = CansDropped;
	}
	
	public static void SetBallsLeft(int ballsLeft) {
	}
	
	public static void FinishLevel(bool didWin) {
		CurrentMiniGame.Won = didWin;
		CurrentMiniGame.Finished = true;
	}
}
