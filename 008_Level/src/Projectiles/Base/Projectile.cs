using System;
using PrefabCache;
using UnityEngine;

namespace Level.Projectiles.Base
{
    /// <summary>
    /// Pooled projectile base class that exposes birth, impact and death events for
    /// ProjectileProperty components.
    /// </summary>
    public abstract class Projectile : ReusablePrefab
    {
        #region Event Stuff

        #region OnBirth

        /// <summary>
        /// Event Object, which is committed with each birth event
        /// </summary>
        public class OnBirthEventArgs
        {

        }

        /// <summary>
        /// Method signature for event handling methods
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void BirthEventHandler(object sender, OnBirthEventArgs args);

        /// <summary>
        /// Event is fired, as soon as the projectile is born.
        /// </summary>
        public event BirthEventHandler Birth;

        /// <summary>
        /// Triggers a birth event
        /// </summary>
        /// <param name="args">Object containing the birth informations</param>
        protected void TriggerBirthEvent(OnBirthEventArgs args)
        {
            // An event with no subscribers is null, so every trigger checks before invoking.
            if (Birth != null)
                Birth(this, args);
        }

        #endregion

        #region OnDeath

        /// <summary>
        /// Event Object, which is committed with each death event
        /// </summary>
        public class OnDeathEventArgs
        {
        }

        /// <summary>
        /// Method signature for event handling methods
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void DeathEventHandler(object sender, OnDeathEventArgs args);

        /// <summary>
        /// Event is fired, as soon as the projectile dies.
        /// </summary>
        public event DeathEventHandler Death;

        /// <summary>
        /// Triggers a death event
        /// </summary>
        /// <param name="args">Object containing the death informations</param>
        protected void TriggerDeathEvent(OnDeathEventArgs args)
        {
            if (Death != null)
                Death(this, args);
        }

        #endregion

        #region OnImpact

        /// <summary>
        /// Event Object, which is committed with each impact event
        /// </summary>
        public class OnImpactEventArgs
        {
            /// <summary>
            /// Impact data is captured once at construction and is read-only afterwards.
            /// </summary>
            public OnImpactEventArgs(Vector3 hitPosition, GameObject objectHit, Vector3 hitNormal, Rigidbody rigidbodyhit)
            {
                HitPosition = hitPosition;
                ObjectHit = objectHit;
                HitNormal = hitNormal;
                RigidbodyHit = rigidbodyhit;
            }

            public Vector3 HitNormal { get; private set; }
            public Vector3 HitPosition { get; private set; }
            public GameObject ObjectHit { get; private set; }
            public Rigidbody RigidbodyHit { get; private set; }
        }

        /// <summary>
        /// Method signature for event handling methods
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void ImpactEventHandler(object sender, OnImpactEventArgs args);

        /// <summary>
        /// Event is fired, as soon as the projectile collides with another object.
        /// </summary>
        public event ImpactEventHandler Impact;

        /// <summary>
        /// Triggers a impact event
        /// </summary>
        /// <param name="args">Object containing the impact informations</param>
        protected void TriggerImpactEvent(OnImpactEventArgs args)
        {
            if (Impact != null)
                Impact(this, args);
        }

        #endregion

        #endregion

        /// <summary>
        /// Destroys the projectile. The default behaviour is to deactivate the projectile prefab.
        /// </summary>
        public virtual void DestroyProjectile()
        {
            // The default is deactivation, returning the object to the prefab pool instead of
            // destroying it.
            DeactivatePrefab();
        }
    }
}
