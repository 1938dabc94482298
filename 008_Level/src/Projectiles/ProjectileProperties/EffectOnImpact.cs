using Level.Projectiles.Base;
using Level.Projectiles.ProjectileProperties.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Projectiles.ProjectileProperties
{
    /// <summary>
    /// Projectile property that spawns an effect as soon as the projectile impacts something.
    /// </summary>
    public class EffectOnImpact : ProjectileProperty
    {
        public PrefabCache.ReusablePrefab CfgImpactEffect;

        protected override void OnImpact(object sender, Projectile.OnImpactEventArgs args)
        {
            // The effect faces along the surface normal. Missed shots raise no impact, so they
            // spawn nothing.
            PrefabCache.PrefabCache.Instance.Instantiate(CfgImpactEffect, args.HitPosition, Quaternion.LookRotation(args.HitNormal, Vector3.up));
        }
    }
}
