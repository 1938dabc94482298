/*
 * Serialized settings read by ProRacingAI: whether shortcut jumps are allowed, which conditions
 * trigger a respawn and after how many seconds, and the height added at the respawn point.
 */
using UnityEngine;

[System.Serializable]
public class RespawnParameters
{
    public bool allowShortcuts;
    // Out of limits
    public bool respawnOutOfLimits;
    // Stuck
    public bool respawnOnStuck;
    public float timeStuckTillRespawn = 3f;
    public float maxRespawnSpeed = 5f;
    // Wrong way
    public bool respawnOnWrongWay;
    public float timeWrongWayTillRespawn = 3f;
    // Respawn
    public float respawnHeightOffset = 1f;
}
