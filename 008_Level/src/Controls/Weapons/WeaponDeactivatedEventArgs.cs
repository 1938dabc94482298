using System;
using Inventory.ItemTypes;

namespace Level.Controls.Weapons
{
    /// <summary>
    /// Carries the weapon type that stopped being the active one.
    /// </summary>
    public class WeaponDeactivatedEventArgs : EventArgs
    {
        public WeaponDeactivatedEventArgs(IWeaponType deactivatedWeapon)
        {
            DeactivatedWeapon = deactivatedWeapon;
        }

        public IWeaponType DeactivatedWeapon { get; private set; }
    }
}
