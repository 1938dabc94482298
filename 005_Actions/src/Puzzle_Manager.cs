using UnityEngine;

/// <summary>
/// Shared static state of the jigsaw game. Setting PuzzleState to Playing starts the clock that
/// CalculateScore reads.
/// </summary>
public static class Puzzle_Manager
{
	public enum PuzzleStates
	{
		Playing,
		Solved
	}
	
	public static int Score;
	
	private static PuzzleStates puzzleState;
	private static float startTime;
	
	public static PuzzleStates PuzzleState
	{
		get { return puzzleState; }
		set
		{
			if (value == PuzzleStates.Playing)
				startTime = Time.time;
			puzzleState = value;
		}
	}
	
	/// <summary>
	/// 100 points less 1 for every 5 seconds taken, never below 10; solved in 60 s scores 88.
	/// </summary>
	public static void CalculateScore()
	{
		puzzleState = PuzzleStates.Solved;
		Score = Mathf.Max(10, 100 - (int)((Time.time - startTime) / 5));
	}
}
