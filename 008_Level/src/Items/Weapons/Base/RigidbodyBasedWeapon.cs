/*
 * Fires by taking a projectile from the prefab cache at an offset from the weapon, then running
 * recoil, firing effect, sound and the recovery timer.
 */
using PrefabCache;

using UnityEngine;

namespace Level.Items.Weapons.Base
{
    public abstract class RigidbodyBasedWeapon : Weapon
    {
        public ReusablePrefab CfgProjectilePrefab;
        public Vector3 CfgRelativeProjectileSpawnPosition;

        protected override void FireProjectile()
        {
            // When ammo is required, an empty weapon fires nothing and skips every effect;
            // otherwise one round is spent first.
            if (RequiresAmmo)
            {
                if (Ammo <= 0)
                    return;
                else
                    RemoveAmmo(1);
            }

            // The spawn offset is in the weapon's local axes, so it turns with the weapon.
            PrefabCache.PrefabCache.Instance.Instantiate(CfgProjectilePrefab, transform.position + transform.TransformDirection(CfgRelativeProjectileSpawnPosition), transform.rotation);

            RecoilEffect();
            FireingEffect(transform.position + transform.TransformDirection(CfgRelativeProjectileSpawnPosition), transform.rotation);

            PlayFireSound();

            StartWeaponRecoveryTimer();
        }
    }
}
