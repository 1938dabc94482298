using UnityEngine;

/// <summary>
/// Sets which Game type to use for the teleportation position
/// and adds the Game/Transform to the Teleport_Manager's dictionary.
/// </summary>
public class TeleportPosition : MonoBehaviour
{
	/// <summary>
	/// The this position's teleport type.
	/// </summary>
	public MiniGameScoreHandler.MiniGames Game;

	/// <summary>
	/// Awake this instance. Stores the positions MiniGames type and transform in
	/// the Teleport_Manager's MiniGameTeleportPositions dictionary.
	/// </summary>
	private void Awake()
	{
		// The None type still goes on to be registered below.
		if (Game == MiniGameScoreHandler.MiniGames.None)
		{
			Destroy(transform.parent.gameObject);
		}
		// The last position to wake for a type replaces any earlier one, so each MiniGames value
		// maps to one transform.
		if (!Teleport_Manager.MiniGameTeleportPositions.ContainsKey(Game))
		{
			Teleport_Manager.MiniGameTeleportPositions.Add(Game, gameObject.transform);
		}
		else
		{
			Teleport_Manager.MiniGameTeleportPositions[Game] = gameObject.transform;
		}
	}
}
