/*
 * Triggers an explosion when its projectile dies, using the configured damage, force, radius,
 * camera shake and layer mask.
 */
using Level.Projectiles.ProjectileProperties.Base;
using UnityEngine;
using Level.Projectiles.Base;
using Level.Utility;

namespace Level.Projectiles.ProjectileProperties
{
    public class ExplodeOnDeath : ProjectileProperty
    {
        public LayerMask CfgAffectedLayers;
        public int CfgExplosionDamage;
        public float CfgExplosionForce;
        public float CfgExplosionRadius;

        public float CfgCameraShake = 3f;

        protected override void OnDeath(object sender, Projectile.OnDeathEventArgs args)
        {
            // The position is read when the death handler runs, so the blast centres on where this
            // object is at that moment.
            ExplosionEffects.Explosion(transform.position, CfgExplosionDamage, CfgExplosionForce, CfgExplosionRadius, CfgCameraShake, CfgAffectedLayers);
        }
    }
}
