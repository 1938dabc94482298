using DamageSystem.Args;

namespace DamageSystem.Base
{
    /// <summary>
    /// An interface for modifying the amount of damage taken
    /// </summary>
    public interface IDamageModifier
    {
        /// <summary>
        /// Calculates an alternative damage amount
        /// </summary>
        /// <param name="modifiedDamage">The damage modified by other damage modifiers that have been attached to the health property, beware however that other damage modifiers are executed in a non-deterministic order so you might be ignored if it comes to the most desired value. Preferably use the original damage amount instead.</param>
        /// <param name="e">Contains the absolute amount of damage applied to the target</param>
        /// <returns>The calculated new amount of damage</returns>
        int CalculateDamage(int modifiedDamage, ApplyDamageEventArgs e);
    }
}
