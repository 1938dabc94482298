/*
 * Static state shared by all AirSide scripts. The level manager writes the level settings, the
 * player and enemies update score, health, rockets and timers, and the GUI reads them. GameState
 * moves from Playing to Win or Lose.
 */
using UnityEngine;

public static class AirSide_Manager 
{	
	public enum AirSide_GameStates 
	{
		Waiting,
		Playing,
		Win,
		Lose,
	}	
	
	public static int NumberOfLevels;
		
	public static GameObject Player;
	public static Transform PlayerTransform;
	public static AirSide_Player PlayerScript;
	public static int PlayerHealth;
	
	public static bool EnemyFollow;
	public static float EnemySpeed;
	public static float EnemySpawnRate;
	
	public static int WinScore;
	public static int PlayerPoints;
	public static int Score;
	public static int HitScore;
	public static int RocketsLeft;
	public static float SecondsLeft;
	public static float BonusTimeLeft;
	
	public static Collider InputRecorder;

	public static AirSide_GameStates GameState;
	
	public static bool OnMobile;
	
	public static string TimeFormat (float timeInSeconds)
	{
		// Shows only the minutes and seconds parts, so 75 gives "01:15" while 3725 gives "02:05"
		// because hours are dropped.
		System.TimeSpan t = System.TimeSpan.FromSeconds(timeInSeconds);
		string fTime = t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
		return fTime;		
	}
	
	public static void Reset ()
	{
		// Score, points and win score are not cleared here; AirSide_LevelManager sets them right
		// after calling this.
		Player = null;
		PlayerTransform = null;
		PlayerScript = null;
		PlayerHealth = 0;
		SecondsLeft = 0;
		BonusTimeLeft = 0;
		InputRecorder = null;
	}

}
