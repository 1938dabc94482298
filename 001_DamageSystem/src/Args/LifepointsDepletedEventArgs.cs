using System;

namespace DamageSystem.Args
{
    /// <summary>
    /// Information about the LifepointsDepleted event
    /// </summary>
    public class LifepointsDepletedEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public LifepointsDepletedEventArgs():base(){}
    }
}
