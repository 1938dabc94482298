/*
 * Event payload naming the weapon that was activated; the constructor sets it and it cannot be
 * changed afterwards.
 */
using System;
using Inventory.ItemTypes;
using UnityEngine;

namespace Level.Controls.Weapons
{
    public class WeaponActivatedEventArgs : EventArgs
    {
        public WeaponActivatedEventArgs(IWeaponType activatedWeapon)
        {
            ActivatedWeapon = activatedWeapon;
        }

        public IWeaponType ActivatedWeapon { get; private set; }
    }
}
