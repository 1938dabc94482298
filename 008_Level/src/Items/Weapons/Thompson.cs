/*
 * Thompson weapon taking all its behaviour from RaycastBasedWeapon.
 */
using Level.Items;
using Level.Items.Weapons.Base;

namespace Level.Items.Weapons
{
    public class Thompson : RaycastBasedWeapon
    {
    }
}
