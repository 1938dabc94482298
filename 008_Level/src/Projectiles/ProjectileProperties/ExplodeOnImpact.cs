/*
 * Destroys the projectile on impact, then triggers an explosion at this object's position with the
 * configured damage, force, radius, camera shake and affected layers.
 */
using Level.Projectiles.ProjectileProperties.Base;
using UnityEngine;
using Level.Projectiles.Base;
using Level.Utility;

namespace Level.Projectiles.ProjectileProperties
{
    class ExplodeOnImpact : ProjectileProperty
    {
        public LayerMask CfgAffectedLayers;
        public int CfgExplosionDamage;
        public float CfgExplosionForce;
        public float CfgExplosionRadius;

        public float CfgCameraShake = 3f;

        /// <summary>
        /// The explosion centres on this component's transform position, and the impact event's
        /// arguments are not used.
        /// </summary>
        protected override void OnImpact(object sender, Projectile.OnImpactEventArgs args)
        {
            (sender as Projectile).DestroyProjectile();
            ExplosionEffects.Explosion(transform.position, CfgExplosionDamage, CfgExplosionForce, CfgExplosionRadius, CfgCameraShake, CfgAffectedLayers);
        }
    }
}
