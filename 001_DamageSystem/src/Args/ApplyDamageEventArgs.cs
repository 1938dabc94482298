using System;

namespace DamageSystem.Args
{
    /// <summary>
    /// Information about the Damaged event
    /// </summary>
    public class ApplyDamageEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an object of type ApplyDamageEventArgs
        /// </summary>
        /// <param name="damageAmount">The amount of damage to apply</param>
        public ApplyDamageEventArgs(int damageAmount) : base(){
            // The value is stored as given; it is not clamped here, so zero or a negative amount
            // reaches the damage modifiers unchanged.
            DamageAmount = damageAmount;
        }

        /// <summary>
        /// The amount of applied damage
        /// </summary>
        public int DamageAmount { get; private set; }
    }
}
