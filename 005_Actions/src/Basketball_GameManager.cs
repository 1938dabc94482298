/*
 * Static basketball game data shared without any instance: the play state (starting at Playing),
 * scores, hit and miss counts, and time values.
 */
using UnityEngine;

public static class Basketball_GameManager
{
    public static Basketball_GameStates GameState = Basketball_GameStates.Playing;
    public static int BallScore;
    public static int Score;
    public static int HitCount;
    public static int WinScore;
    public static int TotalHits;
    public static int BallMissed;

    public static float TimeGiven;
    public static float TimeLeft;

    public enum Basketball_GameStates { Playing, GameOver };
}
