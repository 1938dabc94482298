using DamageSystem.Base;
using DamageSystem.DamageTypes.Projectiles;
using Level.Projectiles.Base;
using Level.Utility;
using UnityEngine;

namespace Level.Projectiles.Base
{
    /// <summary>
    /// A projectile implementation based on rigidbody physics of unity. ONLY suitable for SLOW projectiles. If this class is used for fast 
    /// projectiles, they'll go through walls
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class RigidbodyProjectile : Projectile
    {
        #region Private members

        private DontGoThroughThings _dontGoThroughThings;
        #endregion

        #region Instance methods

        /// <summary>
        /// DontGoThroughThings is optional; every use checks it for null.
        /// </summary>
        private void Awake()
        {
            _dontGoThroughThings = gameObject.GetComponent<DontGoThroughThings>();
        }
        private void LifeTimeEnd()
        {
            DestroyProjectile();
        }
        /// <summary>
        /// Subscribers see the raw collision before the impact event; only the first contact point
        /// is used.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            if (CollisionOccured != null)
            {
                CollisionOccured(this, new OnCollisionOccuredArgs(collision));
            }

            TriggerImpactEvent(new OnImpactEventArgs(collision.contacts[0].point, collision.gameObject, collision.contacts[0].normal, collision.rigidbody));
        }

        protected override void DeactivatePrefab ()
		{
			base.DeactivatePrefab ();
            gameObject.SetActiveRecursively(false);
		}

		/// <summary>
		/// Stops position tracking and the pending lifetime timer before deactivation, so a pooled
		/// projectile does not die again after reuse.
		/// </summary>
		public override void DestroyProjectile()
        {
            if (_dontGoThroughThings)
            {
                _dontGoThroughThings.UpdatePosition = false;
            }

            CancelInvoke("LifeTimeEnd");
            TriggerDeathEvent(new OnDeathEventArgs());
            DeactivatePrefab();
        }

        /// <summary>
        /// The pooled object is reactivated, the lifetime timer restarted and velocities reset,
        /// since reuse keeps the old physics state.
        /// </summary>
        public override void Restart()
        {
            gameObject.active = true;
            gameObject.SetActiveRecursively(true);

            Invoke("LifeTimeEnd", CfgLifetime);

            rigidbody.angularVelocity = Vector3.zero;
            //Apply the velocity of the character, because when using move animations, the velocity is set to 0
            rigidbody.velocity = Level.Instance.PlayerCharacterInstance.rigidbody.velocity;
            // The configured launch velocity is added in local space on top of the character's
            // velocity.
            rigidbody.AddRelativeForce(CfgInitialVelocity, ForceMode.VelocityChange);

            TriggerBirthEvent(new OnBirthEventArgs());

            //Have to reset last position, when reusing the object -> could be referenced far far away
            if (_dontGoThroughThings)
            {
                _dontGoThroughThings.ResetLastPosition();
                _dontGoThroughThings.UpdatePosition = true;
            }
        }
		#endregion

		#region Public properties and members

        public delegate void CollisionOccuredEventHandler(object sender, OnCollisionOccuredArgs args);
        public event CollisionOccuredEventHandler CollisionOccured;

        public Vector3 CfgInitialVelocity = Vector3.zero;
        public float CfgLifetime = 1.0f;


        public class OnCollisionOccuredArgs
        {
            public OnCollisionOccuredArgs(Collision collision)
            {
                Collision = collision;
            }

            public Collision Collision {get; private set;}
        }
        #endregion

    }
}
