/*
 * At scene start, sets the puzzle to Playing and hides the game-over objects. FinishLevel waits
 * two seconds, then submits the jigsaw mini game's score.
 */
using UnityEngine;
using System.Collections;

public class JigsawPuzzle_GUI : MonoBehaviour
{
	public UILabel FeedbackLabel;
	
	public GameObject[] GameOverGUI;
	
	bool finished;

	
	// Use this for initialization
	void Start ()
	{
		Puzzle_Manager.PuzzleState = Puzzle_Manager.PuzzleStates.Playing;
		
		MiniGame_Helper.SetState(GameOverGUI, false);

		finished = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	IEnumerator FinishLevel()
	{
		yield return new WaitForSeconds(2.0f);
		// The score is computed first because the submit call reads Puzzle_Manager.Score.
		Puzzle_Manager.CalculateScore();
		MiniGameScoreHandler.SubmitMiniGameScore(MiniGameScoreHandler.JigsawPuzzle, 
		                                         Puzzle_Manager.Score,
		                                         true,
		                                         true);
		
	}
}
