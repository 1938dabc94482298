/*
 * Holds the fruit-cutting game's shared state in static fields. FinishLevel sets GameOver, tells
 * CurrentMiniGame to finish, then zeroes the counters.
 */
using UnityEngine;

public static class FruitCutter_Manager {
	
	public enum GameStates {
		Playing,
		GameOver
	}
	
	public static float SecondsLeft;
	public static int Score;
	public static float Health;
	public static GameStates GameState;
	
	public static void Reset()
	{
		SecondsLeft = 0;
		Score = 0;
		Health = 0;
	}
	
	public static void FinishLevel()
	{
		GameState = GameStates.GameOver;
		CurrentMiniGame.FinishLevel();
		Reset();
	}
}
