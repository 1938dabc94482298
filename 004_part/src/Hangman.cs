using UnityEngine;

/// <summary>
/// The Hangman round's state: hangman_game writes it and HangmanGUI shows it.
/// </summary>
public static class Hangman
{
	public static bool isFinished;
	public static float TimeLeft;
	public static int Score;
	public static string Question;
	public static string Answer;
}
