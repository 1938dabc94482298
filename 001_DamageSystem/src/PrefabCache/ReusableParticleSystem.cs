using UnityEngine;

namespace PrefabCache
{
    /// <summary>
    /// Pooled particle effect: plays on every restart and returns to the pool by itself once its
    /// particles are dead, so callers may spawn it and forget it.
    /// </summary>
    public class ReusableParticleSystem : ReusablePrefab
    {
        private ParticleSystem _particleSystem;

        private void Awake()
        {
            _particleSystem = GetComponentInChildren<ParticleSystem>();
        }

        private void Update()
        {
            if (!_particleSystem.IsAlive())
                DeactivatePrefab();
        }

        public override void Restart()
        {
            base.Restart();
            _particleSystem.Play();
        }

        /// <summary>
        /// Stops emitting; the effect is pooled when the last particles are gone.
        /// </summary>
        public void Stop()
        {
            _particleSystem.Stop();
        }
    }
}
