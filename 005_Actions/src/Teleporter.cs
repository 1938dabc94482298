using UnityEngine;


// Teleports this gameobject to the position and rotation stored for the given teleport type.
public class Teleporter : MonoBehaviour
{
	/// <summary>
	/// The transfrom of this gameobject.
	/// </summary>
	private Transform ThisTransform;

	/// <summary>
	/// Awake this instance. Store this transform.
	/// </summary>
	private void Awake()
	{
		ThisTransform = gameObject.transform;
	}

	/// <summary>
	/// Teleport the Player to the MiniGameTeleportPosition transform.
	/// </summary>
	/// <param name="miniGame">
	/// The MiniGame type to teleport to.
	/// </param>
	private void TeleportTo(MiniGameScoreHandler.MiniGames miniGame)
	{
		// Unknown types are ignored. The static dictionary outlives scenes, so a stored transform
		// may have been destroyed, and the Unity null check below skips it.
		if (!Teleport_Manager.MiniGameTeleportPositions.ContainsKey(miniGame))
		{
			return;
		}
		Transform target = Teleport_Manager.MiniGameTeleportPositions[miniGame];
		if (!target)
		{
			return;
		}
		ThisTransform.position = target.position;
		ThisTransform.rotation = target.rotation;
	}
}
