/*
 * Fires shots whose visible projectiles travel to a raycast result. Each call spends one ammo unit
 * if the weapon requires ammo. Then, for each configured projectile, it picks a spread direction,
 * raycasts from the spawn point and spawns a cached projectile aimed either at the hit point or,
 * on a miss, at a point along that direction at weapon range. The base weapon tracks the
 * projectiles and handles their Death events. Recoil, the muzzle effect, the sound and the
 * recovery timer then run once per shot.
 */
using Level.Projectiles.RaycastBased.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Items.Weapons.Base
{
    public abstract class RaycastBasedWeapon : Weapon
    {
        public int CfgAmountOfProjectilesPerShot = 1;
        public LayerMask CfgConsideredLayers;
        public RaycastProjectile CfgProjectile;
        public Vector3 CfgRelativeProjectileSpawnPosition;
        public float CfgWeaponRange = 10.0f;
        public Vector3 CfgWeaponSpread;

        protected override void FireProjectile()
        {
            if (RequiresAmmo) //remove ammo if necessary
            {
                // With no ammo the method returns before any effect or recovery timer runs.
                if (Ammo <= 0)
                    return;

                // One unit is taken per shot whatever CfgAmountOfProjectilesPerShot is, so eight
                // pellets cost one ammo.
                RemoveAmmo(1);
            }

            for (int i = 0; i < CfgAmountOfProjectilesPerShot; i++) //Configut amount of projectiles that can be fired per shot
            {
                // The spread is added to the local backward axis before the vector is transformed,
                // and each axis is drawn independently; with spread (0.1, 0.1, 0) the offset can
                // be anywhere in that square around the aim line.
                Vector3 direction = transform.TransformDirection(-Vector3.forward + new Vector3(Random.Range(-CfgWeaponSpread.x, CfgWeaponSpread.x), Random.Range(-CfgWeaponSpread.y, CfgWeaponSpread.y), Random.Range(-CfgWeaponSpread.z, CfgWeaponSpread.z)));
                RaycastHit hitInfo;
                if (UnityEngine.Physics.Raycast(transform.position + transform.TransformDirection(CfgRelativeProjectileSpawnPosition), direction,
                                     out hitInfo, CfgWeaponRange, CfgConsideredLayers)) //Spawn a new instance of your projectile
                {
                    var pfeil = PrefabCache.PrefabCache.Instance.Instantiate(CfgProjectile,
                                                       transform.position + transform.TransformDirection(CfgRelativeProjectileSpawnPosition),
                                                       Quaternion.LookRotation(direction, transform.TransformDirection(Vector3.up))) as Projectiles.Base.Projectile;
                    pfeil.GetComponent<RaycastProjectile>().InitializeProjectile(hitInfo.point, hitInfo);
                    pfeil.Death += ProjectileOnDeath;
                    CurrentlyActiveProjectiles.Add(pfeil);
                }
                else
                {
                    var pfeil = PrefabCache.PrefabCache.Instance.Instantiate(CfgProjectile,
                                                       transform.position + transform.TransformDirection(CfgRelativeProjectileSpawnPosition),
                                                       Quaternion.LookRotation(direction, transform.TransformDirection(Vector3.up))) as Projectiles.Base.Projectile;
                    // The empty hit info leaves the projectile without a target, so when it
                    // arrives it applies no force or damage.
                    pfeil.GetComponent<RaycastProjectile>().InitializeProjectile(transform.position + direction * CfgWeaponRange, new RaycastHit());
                    pfeil.Death += ProjectileOnDeath;
                    CurrentlyActiveProjectiles.Add(pfeil);
                }
            }


            RecoilEffect();
            FireingEffect(transform.position + transform.TransformDirection(CfgRelativeProjectileSpawnPosition), transform.rotation);
            PlayFireSound();
            StartWeaponRecoveryTimer();
        }
    }
}
