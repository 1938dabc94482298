/*
 * Contract for the weapons a character carries: the active weapon, the inventory list, adding
 * ammo, selecting the next, previous or a chosen weapon, using the active one, and checking
 * possession. Most operations accept either a weapon name or an IWeaponType.
 */
using System.Collections.Generic;
using Inventory.ItemTypes;
using Level.Items;

namespace Level.Controls.Weapons
{
    public interface IWeaponControls
    {
        IWeaponType ActiveWeapon { get; }

        IList<IWeaponType> WeaponsInInventory { get; }

        void AddAmmoToWeapon(string weaponName, int amount);

        void AddAmmoToWeapon(IWeaponType weapon, int amount);

        void SelectNextWeapon();
        
        void SelectPreviousWeapon();
        
        void SelectWeapon(string weaponName);
        
        void SelectWeapon(IWeaponType weapon);
        
        void UseCurrentWeapon(IWeaponUsageArgs e);

        bool WeaponContainedInInventory(string weaponName);

        bool WeaponContainedInInventory(IWeaponType weapon);
    }
}
