/*
 * On load, this reads the stored level and sizes and speeds the backboard from LevelGroups. It
 * also sets the time, the points per ball and the win score, resets the shared counters, and sets
 * the state to Playing. Time is 60 seconds plus 2 per level index, so index 4 gives 68. Each frame
 * it counts TimeLeft down and switches to GameOver at zero. The scene methods load a level by
 * name.
 */
using UnityEngine;

public class Basketball_LevelManager : MonoBehaviour {
    private int BallScore;

    [System.Serializable]
    public class LevelInfo
    {
        public float basketSize = 1f;
        public float basketSpeed = 1f;
    }

    public string __________;
    public string GameName;

    public string MenuSceneName;

    public string NextLevelName;

    public LevelInfo[] LevelGroups;

	void Awake () {
        // Stored level is 1-based; subtracting 1 makes it an array index, so a missing key gives
        // -1, which is raised to the first level.
        int currentLevel = ProfilePrefs.GetInt(MiniGameScoreHandler.Basketball + "_LevelOptsInt") - 1;
        currentLevel = Mathf.Max(0, currentLevel);

        // Levels beyond the LevelGroups entries keep the backboard's scene settings.
        if (currentLevel < LevelGroups.Length)
        {
            BackBoardAnim bb = FindObjectOfType(typeof (BackBoardAnim)) as BackBoardAnim;
            bb.transform.localScale = Vector3.one * LevelGroups[currentLevel].basketSize;
            bb.speed = LevelGroups[currentLevel].basketSpeed;
        }
        // Setup GameManager Time
        Basketball_GameManager.TimeLeft = 60 + currentLevel * 2;
        Basketball_GameManager.TotalHits = 0;
        // Indices 0 to 5 give 50 per ball and 500 to win, 6 to 10 give 100 and 1000, and higher
        // give 150 and 1500. For example, stored level 7 becomes index 6, which gives 100.
        if (currentLevel <= 5)
        {
            BallScore = 50;
            Basketball_GameManager.WinScore = 500;
        }
        else if (currentLevel <= 10)
        {
            BallScore = 100;
            Basketball_GameManager.WinScore = 1000;
        }
        else
        {
            BallScore = 150;
            Basketball_GameManager.WinScore = 1500;
        }
        // These are statics, so they keep values from an earlier play and must be reset here.
        Basketball_GameManager.GameState = Basketball_GameManager.Basketball_GameStates.Playing;
        Basketball_GameManager.BallScore = BallScore;
        Basketball_GameManager.Score = 0;
        CurrentMiniGame.Reset(MiniGameScoreHandler.Basketball, currentLevel);
	}


    // Update TimeLeft
    void Update()
    {
        // After GameOver the countdown stops.
        if (Basketball_GameManager.GameState == Basketball_GameManager.Basketball_GameStates.GameOver)
            return;
        UpdateTime();
    }

    void UpdateTime()
    {
        // Decrease TimeLeft
        Basketball_GameManager.TimeLeft -= Time.deltaTime;
        // TimeLeft can dip slightly below zero; the check catches the frame where it crosses.
        if (Basketball_GameManager.TimeLeft <= 0)
            Basketball_GameManager.GameState = Basketball_GameManager.Basketball_GameStates.GameOver;
    }

    void GoToMenuScene() {
        GoToScene(MenuSceneName);
    }

    void GoToNextLevel() {
        GoToScene(NextLevelName);
    }

    void GoToScene(string LevelName) {
        ProgressLoadingLevel.loadLevel(LevelName, false);
    }
}
