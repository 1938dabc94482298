/*
 * Weapon usage arguments fixed at construction with the firing state.
 */
namespace Level.Items
{
    public class WeaponUsageArgs : IWeaponUsageArgs
    {
        public WeaponUsageArgs(FireingState state)
        {
            State = state;
        }

        public FireingState State { get; private set; }

        public enum FireingState
        {
            BeginFire,
            EndFire
        }
    }
}
