/*
 * Base for add-on behaviours placed next to a projectile. Start finds the Projectile on the same
 * object and subscribes to its birth, death and impact events, and subclasses override the
 * matching empty handlers.
 */
using Level.Projectiles.Base;
using UnityEngine;

namespace Level.Projectiles.ProjectileProperties.Base
{
    /// <summary>
    /// Abstract MonoBehaviour class, wich hooks up all available events in the projectile class.
    /// </summary>
    [RequireComponent(typeof (Projectile))]
    public abstract class ProjectileProperty : MonoBehaviour, IProjectileProperty
    {
        /// <summary>
        /// Assigned in Start, so it is null before then.
        /// </summary>
        protected Projectile ProjectileReference;

        private void Start()
        {
            ProjectileReference = gameObject.GetComponent<Projectile>();
            ProjectileReference.Birth += OnBirth;
            ProjectileReference.Death += OnDeath;
            ProjectileReference.Impact += OnImpact;
        }

        protected virtual void OnBirth(object sender, Projectile.OnBirthEventArgs args)
        {
        }

        protected virtual void OnDeath(object sender, Projectile.OnDeathEventArgs args)
        {
        }

        protected virtual void OnImpact(object sender, Projectile.OnImpactEventArgs args)
        {
        }
    }
}
