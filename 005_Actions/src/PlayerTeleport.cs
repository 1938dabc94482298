using UnityEngine;

/// <summary>
/// Used to move the player to the MiniGameTeleportPosition.
/// </summary>
public class PlayerTeleport : MonoBehaviour
{
    /// <summary>
    /// The players transform.
    /// </summary>
    private Transform thisTransform;

    /// <summary>
    /// Awake this instance. Set the thisTransform
    /// </summary>
    private void Awake()
    {
        // Cached once so teleporting skips the transform lookup.
        thisTransform = gameObject.transform;
    }

    /// <summary>
    /// Teleports the player.
    /// </summary>
    /// <param name="target">
    /// The MiniGameTeleportPosition.
    /// </param>
    private void TeleportTo(Transform target)
    {
        // Copies rotation as well as position, so the player ends up facing the way the target
        // faces.
        thisTransform.position = target.position;
        thisTransform.rotation = target.rotation;
    }
}
