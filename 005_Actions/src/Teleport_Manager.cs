using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Store the Minigames and its transform.
/// </summary>
public static class Teleport_Manager
{
	/// <summary>
	/// Dictionary which holds the MiniGames and their corresponding
	/// transforms.
	/// </summary>
	public static Dictionary<MiniGameScoreHandler.MiniGames, Transform> MiniGameTeleportPositions = new
		Dictionary<MiniGameScoreHandler.MiniGames, Transform>();
}
