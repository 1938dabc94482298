/*
 * Public fields that Unity serializes and shows in the Inspector hold the camera prefab, its
 * offset to the player and delays, and the player prefab, layer, respawn delay and tag.
 */
using UnityEngine;

namespace UnityAdapter.Args
{
    /// <summary>
    /// Unity object to configure game rules.
    /// </summary>
    public class ApplicationCoreConfig: MonoBehaviour
    {
        public GameObject CfgCameraPrefab;
        public Vector3 CfgCameraDistanceToPlayer;
        public float CfgCameraFollowDelay;
        public float CfgCameraLookAtDelay;
        public Transform CfgPlayerCharacterPrefab;
        public int CfgPlayerLayer;
        public float CfgPlayerRespawnDelay;
        public string CfgPlayerTag;
    }
}
