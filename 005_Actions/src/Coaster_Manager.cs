using UnityEngine;

public static class Coaster_Manager
{
    /// <summary>
    /// Possible states of the coaster game.
    /// </summary>
    public enum GameStates { Waiting, Playing, Win, Lose };    // List all of the possible states.

    /// <summary>
    /// The game starts in Waiting, before play begins.
    /// </summary>
    public static GameStates GameState = GameStates.Waiting;    // Initialize the game as "waiting."

    public static float AnimationSpeed;
}
