/*
 * Drives a trap that, when triggered, moves its object with iTween to an end position. On arrival
 * it spawns an optional effect from the prefab cache, shakes the camera around itself and moves
 * back to the start position. Both targets are local offsets that Start converts to world space
 * once, so Start must build the two iTween tables before any trigger.
 */
using System.Collections;
using Level.Characters;
using Level.Traps.Base;
using Level.Utility;
using PrefabCache;
using UnityEngine;

namespace Level.Traps
{
    public class Stomper : Trap
    {
        public float CfgCameraShakeAmount = 6f;
        public float CfgCameraShakeRadius = 10f;
        public iTween.EaseType CfgResetAnimationEaseType;
        public iTween.EaseType CfgStompAnimationEaseType;
        public Transform CfgStompEffectPosition;
        public ReusablePrefab CfgStompEffectPrefab;
        public Vector3 CfgStomperEndPosition;
        public float CfgStomperResetVelocity;
        public Vector3 CfgStomperStartPosition;
        public float CfgStomperStompVelocity;
        private Hashtable _ht_iTweenStomperReset;
        private Hashtable _ht_iTweenStomperStart;

        private void ResetStomper()
        {
            if (CfgStompEffectPrefab)
            {
                // The effect spawns at the world position and rotation of CfgStompEffectPosition,
                // and the check skips it when no prefab is assigned.
                PrefabCache.PrefabCache.Instance.Instantiate (CfgStompEffectPrefab, CfgStompEffectPosition.position, CfgStompEffectPosition.rotation);
            }
            ExplosionEffects.ShakeCameraEvent(transform.position, CfgCameraShakeRadius, CfgCameraShakeAmount);

            iTween.MoveTo(gameObject, _ht_iTweenStomperReset);
        }

        protected override void Start()
        {
            base.Start();
            // The "oncomplete" entry names ResetStomper, which iTween calls by name when the stomp
            // move ends, and "speed" makes the move's duration depend on its distance.
            _ht_iTweenStomperStart = iTween.Hash(
                "position", transform.TransformPoint(CfgStomperEndPosition),
                "speed", CfgStomperStompVelocity,
                "easetype", CfgStompAnimationEaseType,
                 "oncomplete", "ResetStomper"
                );

            _ht_iTweenStomperReset = iTween.Hash(
                "position", transform.TransformPoint(CfgStomperStartPosition),
                "speed", CfgStomperResetVelocity,
                "easetype", CfgResetAnimationEaseType
                );

        }

        private void Stomp()
        {
            iTween.MoveTo(gameObject, _ht_iTweenStomperStart);
        }

        #region Overrides of Trap

        protected override void TriggerTrapEffects(GameObject objectEntered)
        {
            Stomp();
        }

        #endregion
    }
}
