using Inventory.ItemTypes;
using ZeroTypes.ZeroTypes.Enums;

namespace Inventory.ItemTypes
{
    /// <summary>
    /// Defines a weapon item that can be selected to be equipped. Weapons require ammo normally, but it can be specified as well that
    /// weapons do not require any ammo to be used.
    /// </summary>
    public interface IWeaponType: IItemType
    {
        /// <summary>
        /// Weapon fireing modes to specify instances of the weapon.
        /// </summary>
        WeaponFireingMode Mode { get; set; }

        /// <summary>
        /// The amount of ammo that is currently in the clip
        /// </summary>
        int Ammo { get; }

        /// <summary>
        /// Recoil of the weapon. Can be used to specify kickback and spread, aso.
        /// </summary>
        float Recoil { get; }

        /// <summary>
        /// Specifies whether the weapon requires ammo.
        /// </summary>
        bool RequiresAmmo { get; }

        /// <summary>
        /// Selects the weapon.
        /// </summary>
        void SelectWeapon();

        /// <summary>
        /// Can be used to remove an amount of ammo from the clip.
        /// </summary>
        /// <param name="amount"></param>
        void RemoveAmmo(int amount);

        /// <summary>
        /// Can be used to add ammo to the clip.
        /// </summary>
        /// <param name="amount"></param>
        void AddAmmo(int amount);

        /// <summary>
        /// Steps Mode to the next firing mode.
        /// </summary>
        void CycleFireingMode();
    }
}
