/*
 * A grenade projectile whose lights and particle effects run only while it is active. Restart
 * turns them on after the base restart. A handler registered in Start for PrefabDeactivated turns
 * them off when the grenade goes back to the cache.
 */
using DamageSystem.Args;
using DamageSystem.Base;
using DamageSystem.DamageTypes.Explosion;
using Level.Projectiles.Base;
using UnityEngine;

namespace Level.Projectiles
{
    public class Grenade : RigidbodyProjectile
    {
        #region Public members

        public Light[] CfgLights;
        public ParticleSystem[] CfgParticleEffects;

        #endregion


        private void OnPrefabDeactivated(PrefabCache.ReusablePrefab deactivatedPrefab)
        {
            foreach (Light l in CfgLights)
            {
                l.enabled = false;
            }

            foreach (ParticleSystem s in CfgParticleEffects)
            {
                s.Stop();
            }
        }


        private void Start()
        {
            // Start runs once per component, so the handler is added only once even when the
            // grenade is reused.
            PrefabDeactivated += OnPrefabDeactivated;
        }

        public override void Restart()
        {
            base.Restart();
            foreach (Light l in CfgLights)
            {
                l.enabled = true;
            }

            foreach (ParticleSystem p in CfgParticleEffects)
            {
                p.Play();
            }
        }
    }
}
