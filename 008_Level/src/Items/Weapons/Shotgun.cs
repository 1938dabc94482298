/*
 * Inherits all of its firing behaviour unchanged from the raycast weapon base.
 */
using Level.Items.Weapons.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Items.Weapons
{
    public class Shotgun : RaycastBasedWeapon
    {
    }
}
