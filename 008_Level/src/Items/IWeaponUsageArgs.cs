/*
 * Item usage arguments for weapons that add whether firing begins or ends.
 */
using Inventory.Args;

namespace Level.Items
{
    public interface IWeaponUsageArgs :IItemUsageArgs
    {
        WeaponUsageArgs.FireingState State { get; }
    }
}
