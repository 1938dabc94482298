using Level.Projectiles.Base;
using Level.Projectiles.ProjectileProperties.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Projectiles.ProjectileProperties
{
    /// <summary>
    /// Projectile property that spawns an effect as soon as the projectile is destroyed (not when the physical projectile is destroyed, but when the projectile instance itselfs dies, this is after! the projectile hits a possible target.
    /// </summary>
    public class EffectOnDeath : ProjectileProperty
    {
        public PrefabCache.ReusablePrefab CfgDestructionEffect;

        protected override void OnDeath(object sender, Projectile.OnDeathEventArgs args)
        {
            // The effect is optional. It spawns at the projectile's position, and death comes
            // after any impact.
            if(CfgDestructionEffect)
            {
                PrefabCache.PrefabCache.Instance.Instantiate(CfgDestructionEffect, transform.position);
            }
        }
    }
}
