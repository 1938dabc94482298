/*
 * Declares a parameterless pause callback type and a two-value game style enum.
 */
using UnityEngine;

public delegate void GamePausedDelegate();

public enum GameStyle { Standard, Marinas };
