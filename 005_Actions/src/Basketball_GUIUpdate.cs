/*
 * Each frame copies the Basketball_GameManager statics into CurrentMiniGame for display. Once the
 * state is GameOver, it marks the mini-game finished and won or lost.
 */
using UnityEngine;

public class Basketball_GUIUpdate : MonoBehaviour {

    public UILabel ScoreLabel;
    public UILabel TimeLabel;
    public UILabel FinalScoreLabel;

    public GameObject[] GameOverGUI;

    public GameObject[] MobileSpecific;

    private GUIStates GUIState;
	
	void Start () {
		// Score.score is static, so it must be cleared when the scene starts.
		Score.score = 0;
		SetState(GameOverGUI, false);
	}
	
	void Update () {

        // For example, Score.score 2 with OneStarScore 100 gives 200.
        CurrentMiniGame.Score = Score.score * MiniGameScoreHandler.OneStarScore;
        CurrentMiniGame.PlayerPoints = Basketball_GameManager.TotalHits;
        CurrentMiniGame.TimeLeft = Basketball_GameManager.TimeLeft;
        // For example, a streak of 3 at 50 per ball gives "+150".
        CurrentMiniGame.BonusText = "+" + (Basketball_GameManager.HitCount * Basketball_GameManager.BallScore).ToString();
        if (Basketball_GameManager.GameState == Basketball_GameManager.Basketball_GameStates.GameOver) {
            // FinishLevel runs on every frame for as long as the state stays GameOver.
            FinishLevel();
        }
	}

    void FinishLevel() {
        // If game has been won
        bool isWin = false;

        // With a positive OneStarScore, this holds exactly when Score.score is at least 1.
        if (CurrentMiniGame.Score >= MiniGameScoreHandler.OneStarScore)
            isWin = true;

        CurrentMiniGame.Won = isWin;
        CurrentMiniGame.Finished = true;

        // Update FSM
        Basketball_GameManager.GameState = Basketball_GameManager.Basketball_GameStates.GameOver;
    }

    void SetState(GameObject[] Objects, bool state) {
        foreach (GameObject OBJ in Objects) {
            OBJ.SetActiveRecursively(state);
        }
    }

    private enum GUIStates {
        Playing,
        GameOver
    }
}
