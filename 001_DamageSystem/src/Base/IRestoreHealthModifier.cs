namespace DamageSystem.Base
{
    /// <summary>
    /// Interface for working with lifepoints restoration calculators
    /// </summary>
    public interface IRestoreHealthModifier
    {
        /// <summary>
        /// Calculate the amount of lifepoints to restore modified by other healing modifiers
        /// </summary>
        /// <param name="modifiedRestoredLifepoints">The amount of lifepoints to restore adjusted by the other healing modifiers, beware however that other damage modifiers are executed in a non-deterministic order so you might be ignored if it comes to the most desired value. Preferably use the original lifepoints to restore amout instead.</param>
        /// <param name="e">The lifepoint restoration information</param>
        /// <returns>The adjusted amount of lifepoints to restore</returns>
        int CalculateRestoredLifepoints(int modifiedRestoredLifepoints, Args.RestoreHealthEventArgs e);
    }
}
