using System.Collections;
using Level.Projectiles.Base;
using DamageSystem.Args;
using DamageSystem.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Projectiles.RaycastBased.Base
{
    /// <summary>
    /// RaycastProjectile Class. Implements all mandatory functions of an ReusablePrefab. Flies to a destination found via Raycasting and is moved via iTween.
    /// </summary>
    public class RaycastProjectile : Projectile, IRaycastProjectile
    {
        public int CfgProjectileDamage;
        public float CfgProjectileImpactForce;

        public float CfgProjectileVelocity;

        /// <summary>
        /// All lights, that should be disabled and reenabled upon birth/death.
        /// </summary>
        public Light[] Lights;

        /// <summary>
        /// Array containing easy spawnable prefabs. This isn't set directly in the first projectile prefab, but copied into a new one each time the projectile is spawned.
        /// </summary>
        public ReusablePrefab[] ParticleSystems;

        /// <summary>
        /// All Trailrenderer, that should be disabled and reenabled upon birth
        /// </summary>
        public TrailRenderer[] TrailRenderers;

        private GameObject _currentTarget;
        private RaycastHit _hitInfo;

        private Hashtable _ht_iTweenParams;
        private ReusablePrefab[] _particleSystemsInUse;

        /// <summary>
        /// Initialize the projectile with destination and hitInformation.
        /// <param name="destination">Expected destination, where the projectile should fly to.</param>
        /// <param name="hitInfo">Raycast hit information, where the projectile would hit the target, if the target is within its range</param>
        /// </summary>
        public void InitializeProjectile(Vector3 destination, RaycastHit hitInfo)
        {
            _hitInfo = hitInfo;
            // A default RaycastHit has no collider, which marks a miss. In that case no damage,
            // force or impact event follows.
            if (hitInfo.collider) //collider of the target object exists (if the projectile hit something physical, it has a collider)
                _currentTarget = hitInfo.collider.gameObject; //first target is saved
            else
                _currentTarget = null;
            // The hashtable is reused for every shot; only the destination is replaced.
            _ht_iTweenParams["position"] = destination;
            // iTween calls ExecuteImpactEffect by name through "oncomplete" when it arrives.
            // Renaming that method breaks the impact.
            iTween.MoveTo(gameObject, _ht_iTweenParams); //itween performs the moving. "positon" is the destination,"oncomplete" is the impactmethod, which gets called as soon as it has arrived at the destination
        }

        /// <summary>
        /// Gets called as soon as the projectile arrives at its destination.
        /// </summary>
        protected void ExecuteImpactEffect()
        {
            if (_currentTarget) //if a currentTarget is available
            {
                Rigidbody rigidbodyTemp = _currentTarget.rigidbody;
                HealthProperty healthTemp = _currentTarget.GetComponent<HealthProperty>(); //rigidbody and damage module of the target are searched
                if (rigidbodyTemp) //if the target has a rigidbody
                {
                    // The impulse points along the projectile's forward and is applied at the
                    // stored destination, not at the collider surface.
                    rigidbodyTemp.AddForceAtPosition(transform.TransformDirection(Vector3.forward*ProjectileImpactForce),
                                                     (Vector3) _ht_iTweenParams["position"], ForceMode.Impulse); //force is applied at the end-point
                }
                if (healthTemp) //if a damagle module is available
                {
                    healthTemp.ApplyDamage(new ApplyDamageEventArgs(ProjectileDamage)); //Damage is dealt to the target
                }
                // The impact event fires only when a target exists, but the death event below
                // always fires.
                TriggerImpactEvent(new OnImpactEventArgs((Vector3) _ht_iTweenParams["position"], _currentTarget,
                                                         _hitInfo.normal, _hitInfo.rigidbody));
            }
            TriggerDeathEvent(new OnDeathEventArgs());
            DeactivatePrefab(); //deactivates the prefab, which means that all attached gameObjects and all attached components are deactivated
        }

        public override void DestroyProjectile() 
        {
            // Stops the tween so ExecuteImpactEffect cannot run after an early destroy.
            iTween.Stop(gameObject);
            base.DestroyProjectile();
        }

        /// <summary>
        /// Directly accessible Property of the projectile damage
        /// </summary>
        public int ProjectileDamage { get { return CfgProjectileDamage; } }

        /// <summary>
        /// Directly accessible Property of the projectile impact force
        /// </summary>
        public float ProjectileImpactForce { get { return CfgProjectileImpactForce; } }

        /// <summary>
        /// Directly accessible Property of the projectile velocity
        /// </summary>
        public float ProjectileVelocity {get { return CfgProjectileVelocity; }}

        private void Awake()
        {
            // Speed is read once here, so changing CfgProjectileVelocity after Awake does not
            // affect movement.
            _ht_iTweenParams = iTween.Hash("position", null, "speed", ProjectileVelocity, "easetype",
                                           iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete",
                                           "ExecuteImpactEffect", "islocal", false); //hash table containing all important iTween information for moving purpose of the projectile

            PrefabDeactivated += OnPrefabDeactivated; //Eventhandler gets attached to the eventhandling routine of the prefab. This is called as soon as the prefab is deactivated


            // The slot count is fixed to ParticleSystems.Length; Restart fills one slot per entry.
            _particleSystemsInUse = new ReusableParticleSystem[ParticleSystems.Length];
        }

        private void OnPrefabDeactivated(ReusablePrefab deactivatedPrefab)
        {
            foreach (var particleSystem in _particleSystemsInUse)
            {
                // Particles are detached so they stay where they are and can finish after the
                // projectile is gone.
                particleSystem.transform.parent = null;
            }
            foreach (Light light in Lights)
            {
                light.enabled = false;
            }
            foreach (TrailRenderer trailRenderer in TrailRenderers)
            {
                trailRenderer.enabled = false;
            }
        }

        public override void Restart()
        {
            // The object must be active before children and effects are set up.
            gameObject.active = true;

            for (var i = 0; i < ParticleSystems.Length; i++)
            {
                var particleSystemInstance =
                        PrefabCache.PrefabCache.Instance.Instantiate(ParticleSystems[i], transform.position);
                // Parenting makes the particles follow the projectile in flight.
                particleSystemInstance.transform.parent = transform;
                _particleSystemsInUse[i] = particleSystemInstance;
            }
            foreach (Light light in Lights)
            {
                light.enabled = true;
            }
            foreach (TrailRenderer trailRenderer in TrailRenderers)
            {
                trailRenderer.enabled = true;
            }

            // Birth fires last, so listeners see a fully set-up projectile.
            TriggerBirthEvent(new OnBirthEventArgs());
        }
    }
}
