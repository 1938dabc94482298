/*
 * Spawns MechanoCoptor prefabs from the prefab cache at this object's position and keeps no more
 * than CfgNumberOfConcurrentMechanoCoptors alive. Start schedules SpawningUpdate once per second.
 * Each tick spawns only when the live count is below the cap, no collider lies within the check
 * sphere, and a random roll passes the spawn chance. The live count rises on each spawn and falls
 * when that coptor's lifepoints run out.
 */
using DamageSystem.Args;
using DamageSystem.Base;
using Level.Characters;
using UnityEngine;

namespace Level.AILogic
{
    public class MechanoCoptorSpawn : MonoBehaviour
    {
        private const float SpawnCheckSphereRadius = 1.0f;
        private const float SpawnIntervall = 1.0f;

        public MechanoCoptor CfgMechanoCoptorPrefab;
        public float CfgMechanoCoptorSpawnChance = 0.1f;
        public int CfgNumberOfConcurrentMechanoCoptors;

        private int _activeMechanoCoptors;

        private bool CheckIfSpawnIsFree()
        {
            return !UnityEngine.Physics.CheckSphere(transform.position, SpawnCheckSphereRadius);
        }

        private void OnCoptorLifepointsDepleted(object sender, LifepointsDepletedEventArgs args)
        {
            // Unsubscribing means each spawned coptor lowers the count once, even if its
            // HealthProperty raises the event again.
            _activeMechanoCoptors--;
            (sender as HealthProperty).LifepointsDepleted -= OnCoptorLifepointsDepleted;
        }

        private void SpawnNewMechanoCoptor()
        {
            // The prefab must carry a HealthProperty on its root; the count and the event hook
            // depend on it.
            HealthProperty newCoptorHealth = PrefabCache.PrefabCache.Instance.
                                           Instantiate(CfgMechanoCoptorPrefab, transform.position).GetComponent<HealthProperty>();
            _activeMechanoCoptors++;

            //Register for this copter's lifepoints depleted event, so that a new one can spawn
            newCoptorHealth.LifepointsDepleted += OnCoptorLifepointsDepleted;
        }

        private void SpawningUpdate()
        {
            // For example, with a chance of 0.1, a free spawn point and room under the cap, a
            // coptor appears on only about one tick in ten.
            if ((_activeMechanoCoptors < CfgNumberOfConcurrentMechanoCoptors) &&
                CheckIfSpawnIsFree() &&
                Random.Range(0.0f, 1.0f) <= CfgMechanoCoptorSpawnChance)
            {
                SpawnNewMechanoCoptor();
            }
        }


        private void Start()
        {
            _activeMechanoCoptors = 0;
            // The method is invoked by name, so renaming SpawningUpdate silently stops spawning.
            InvokeRepeating("SpawningUpdate", 0.0f, SpawnIntervall);
        }

    }
}
