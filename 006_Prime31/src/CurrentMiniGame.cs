using UnityEngine;
using System.Collections.Generic;

public static class CurrentMiniGame {

	public static List<Level> levels;

	public class Level {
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
	
	public static GameObject GUIObject, PlayerPointsLabel, OpponentPointsLabel;

    /// <summary>
    /// The current level
    /// </summary>
	public static Level CurrentLevel {
		get {
			// Throws if levels is null or LevelIndex is outside its range, so Reset must have set
			// a valid index first.
			return levels[LevelIndex];
		}
	}

    public static string LevelOpts {
        get {
            return levels[LevelIndex].levelOpts;
        }
    }

    /// <summary>
    /// Name of the current app
    /// </summary>
    public static string Name;

    /// <summary>
    /// The current level being played
    /// </summary>
    public static int LevelIndex;

    /// <summary>
    /// How much to multiply the score by before adding it to the treasure
    /// </summary>
    public static float ScoreFactor;

    public static int score;

    /// <summary>
    /// Score multiplied by the current score factor, thus the score to add
    /// to the treasure
    /// </summary>
    public static int Score {
        get {
            // The cast truncates toward zero: a raw score of 7 with a factor of 1.5 reads back as
            // 10, not 10.5.
            return (int)(score * ScoreFactor);
        }
        set {
            // Stores the raw value; reading Score back returns it scaled, so Score = x does not
            // make Score == x.
            score = value;
        }
    }

    /// <summary>
    /// Whether to show the score while playing the mini-game
    /// </summary>
    public static bool ShowScore;

    /// <summary>
    /// Whether to pause the time
    /// </summary>
    public static bool Pause;

    /// <summary>
    /// Whether to show the best score
    /// </summary>
    public static bool ShowBestScore;

    public static int MaxScore;

    /// <summary>
    /// Whether to display lives
    /// </summary>
    public static bool ShowLives;

    public static int Lives;

    public static string LivesSpriteName;

    /// <summary>
    /// Whether to display the timer
    /// </summary>
    public static bool ShowTimer;

    /// <summary>
    /// The number of seconds left before the timer ends
    /// </summary>
    public static float TimeLeft;

    /// <summary>
    /// Whether to display the player points
    /// </summary>
    public static bool ShowPlayerPoints;

    public static int PlayerPoints;

    /// <summary>
    /// Whether to display the AI/opponent points
    /// </summary>
    public static bool ShowOpponentPoints;

    public static int OpponentPoints;

    /// <summary>
    /// Whether to display the shots left
    /// </summary>
    public static bool ShowShotsLeft;

    public static int ShotsLeft;

    public static string ShotSpriteName;

    /// <summary>
    /// Whether to show the bonus text and bonus
    /// </summary>
    public static bool ShowBonus;

    public static string BonusText;

    /// <summary>
    /// Whether to show player Health
    /// </summary>
    public static bool ShowHealth;

    public static int Health;

    public static int OneStarScore, TwoStarScore, ThreeStarScore;

    /// <summary>
    /// Reset the mini game
    /// </summary>
    public static void Reset(string AppKey, int levelIndex) {

        Name = AppKey;

        LevelIndex = levelIndex;

        Pause = false;

        Finished = false;

        Won = false;

        Score = 0;

        // Throws KeyNotFoundException when AppKey has no factor entry, after Name and LevelIndex
        // are already changed.
        ScoreFactor = MiniGameScoreHandler.factors[AppKey];

        // Score is 0 here, so a level with no saved best gets a MaxScore of 0.
        MaxScore = ProfilePrefs.GetInt( AppKey + "_LevelScore_Max_" + LevelIndex, Score );

        ShowLives = false;
        // -1 marks each counter as unused until the mini-game turns its display on and sets a real
        // value.
        Lives = -1;
        LivesSpriteName = "";

        ShowTimer = false;
        TimeLeft = -1;

        ShowPlayerPoints = false;
        PlayerPoints = -1;

        ShowOpponentPoints = false;
        OpponentPoints = -1;

        ShowShotsLeft = false;
        ShotsLeft = -1;
        ShotSpriteName = "";
    }

    /// <summary>
    /// Whether the mini game is complete
    /// </summary>
    public static bool Finished;

    /// <summary>
    /// Whether the user beat the mini game
    /// </summary>
    public static bool Won;

    public static void FinishLevel() {

        // Later calls are ignored, so the first finish decides Won even if the score changes
        // afterwards.
        if (Finished)
            return;

        bool won = false;
        
        Debug.Log("Score "+Score);

        // Compares the scaled score, not the raw one, against the one-star threshold; reaching it
        // exactly counts as a win.
        if (Score >= MiniGameScoreHandler.OneStarScore) {
            won = true;
        }        
        
        Won = won;
        
        Finished = true;
    }

}
