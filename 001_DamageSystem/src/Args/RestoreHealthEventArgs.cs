using System;

namespace DamageSystem.Args
{
    /// <summary>
    /// Information about the Healed event
    /// </summary>
    public class RestoreHealthEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an instance of RestoreHealthEventArgs
        /// </summary>
        /// <param name="restoredLifepointsAmount">The amount of lifepoints restored</param>
        public RestoreHealthEventArgs(int restoredLifepointsAmount) : base(){
            // Stored as given without clamping, so a negative amount passes through to the healing
            // modifiers and can lower health.
            RestoredLifepointsAmount = restoredLifepointsAmount;
        }
        /// <summary>
        /// The amount of lifepoints restored
        /// </summary>
        public int RestoredLifepointsAmount { get; private set; }
    }
}
