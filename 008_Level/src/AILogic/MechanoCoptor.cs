/*
 * A pooled flying enemy that chases the player and explodes. Reaching its target or outliving
 * CfgLifetime deals its full MaxHealth as damage, and the resulting depletion event starts a short
 * random delay, the explosion and deactivation back into the cache. Restart runs on each reuse and
 * restores motion, health, the lifetime timer and the explosion guard. When the player is killed
 * the drone drops its target, and it takes the player transform again on respawn.
 */
using System.Collections;
using DamageSystem.Args;
using DamageSystem.Base;
using Level.Characters.Base;
using PrefabCache;
using Level.Utility;
using UnityEngine;

namespace Level.AILogic
{
    [RequireComponent(typeof (HealthProperty))]
    [RequireComponent(typeof (FlyingEnemyMovement))]
    public class MechanoCoptor : ReusablePrefab
    {
        public float CfgCameraShake = 3.0f;
        public LayerMask CfgAffectedLayers;
        public int CfgExplosionDamage;
        public float CfgExplosionForce;
        public float CfgExplosionRadius;
        public float CfgLifetime;

        /// <summary>
        /// Stops a second explosion when health is depleted again before deactivation, for example
        /// by lifetime expiry and target contact together; only Restart clears it.
        /// </summary>
        private bool _exploded = false;
        private HealthProperty _health;
        private FlyingEnemyMovement _movement;

        private void Awake()
        {
            _health = GetComponent<HealthProperty>();
            _health.LifepointsDepleted += HealthOnLifepointsDepleted;

            _movement = GetComponent<FlyingEnemyMovement>();
            // The player transform is read once here; the kill and respawn handlers below clear it
            // and set it again.
            _movement.Target = Level.Instance.PlayerCharacterInstance.transform;
            _movement.TargetReached += MovementOnTargetReached;

            Level.Instance.CharacterKilled += OnCharacterKilled;
            Level.Instance.CharacterRespawned += OnCharacterRespawned;
        }

        private void OnDestroy()
        {
            // Only the level's events are removed here, because health and movement are components
            // on this same object.
            Level.Instance.CharacterKilled -= OnCharacterKilled;
            Level.Instance.CharacterRespawned -= OnCharacterRespawned;
        }

        private void HealthOnLifepointsDepleted(object sender, LifepointsDepletedEventArgs args)
        {
            if (!_exploded)
            {
                _exploded = true;
                StartCoroutine(Explode());
            }
        }

        private IEnumerator Explode()
        {
            yield return new WaitForSeconds(Random.Range(0, 0.1f)); //Stupid for small explosions to have a delay, but the physics engine is then a lot happier.

            ExplosionEffects.Explosion(transform.position, CfgExplosionDamage, CfgExplosionForce, CfgExplosionRadius, CfgCameraShake, CfgAffectedLayers);

            DeactivatePrefab();
        }

        private void LifetimeExpired()
        {
            // Dealing exactly MaxHealth empties a full health pool, so expiry goes through the
            // same depletion path as being shot down.
            _health.ApplyDamage(new ApplyDamageEventArgs(_health.MaxHealth));
        }

        private void MovementOnTargetReached(object sender, FlyingEnemyMovement.TargetReachedEventHandlerArgs args)
        {
            _health.ApplyDamage(new ApplyDamageEventArgs(_health.MaxHealth));
        }

        private void OnCharacterKilled(object sender, CharacterKilledEventHandlerArgs args)
        {
            _movement.Target = null;
        }

        private void OnCharacterRespawned(object sender, Characters.RespawnedEventArgs args)
        {
            _movement.Target = Level.Instance.PlayerCharacterInstance.transform;
        }

        protected override void DeactivatePrefab()
        {
            gameObject.SetActiveRecursively(false);
            base.DeactivatePrefab();
        }

        public override void Restart()
        {
            base.Restart();

            gameObject.SetActiveRecursively(true);
            // A pooled instance would keep its previous motion, so both velocities are zeroed
            // before it flies again.
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            _health.Health = _health.MaxHealth;
            // Cancelling first leaves one pending expiry per life; otherwise a quickly reused
            // drone could be killed by the previous life's timer.
            CancelInvoke("LifetimeExpired");
            Invoke("LifetimeExpired", CfgLifetime);

            _exploded = false;
        }
    }
}
