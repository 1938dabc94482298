/*
 * Trap that, when triggered, places an instance of CfgObjectToSpawnOnTrapActivation from the
 * shared prefab cache at a point in the trap's local space.
 */
using Level.Physics;
using Level.Traps.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Traps
{
    public class ObjectSpawnerTrap : Trap
    {
        public Vector3 CfgInstantiatedObjectLocalSpawnPosition;
        public ReusablePrefab CfgObjectToSpawnOnTrapActivation;

        protected override void TriggerTrapEffects(GameObject objectEntered)
        {
            // An offset of (0, 2, 0) on an unrotated, unscaled trap at (5, 0, 0) spawns the object
            // at (5, 2, 0).
            PrefabCache.PrefabCache.Instance.Instantiate(CfgObjectToSpawnOnTrapActivation,
                                                         transform.TransformPoint(CfgInstantiatedObjectLocalSpawnPosition));
        }
    }
}
