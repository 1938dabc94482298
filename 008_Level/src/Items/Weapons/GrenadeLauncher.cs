/*
 * A weapon that adds nothing to RigidbodyBasedWeapon.
 */
using UnityEngine;
using DamageSystem.Args;
using DamageSystem.Base;
using DamageSystem.DamageTypes.Projectiles;
using Level.Items.Weapons.Base;

namespace Level.Items.Weapons
{
    public class GrenadeLauncher : RigidbodyBasedWeapon
    {
    }
}
