using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DamageSystem.Base
{
    /// <summary>
    /// Interface for working with the lifepoints
    /// </summary>
    public interface IHealthProperty
    {
        /// <summary>
        /// Returns the damage modifiers in a readonly collection
        /// </summary>
        ReadOnlyCollection<IDamageModifier> DamageModifiers { get; }

        /// <summary>
        /// Returns the healing modifiers in a readonly collection
        /// </summary>
        ReadOnlyCollection<IRestoreHealthModifier> HealingModifiers { get; }

        /// <summary>
        /// The current lifepoints
        /// </summary>
        int Health { get; set; }

        /// <summary>
        /// The max lifepoints (Readonly, use the inspector behaviour configurator to change this value)
        /// </summary>
        int MaxHealth { get; }

        /// <summary>
        /// Adds a damage modifier
        /// </summary>
        /// <param name="modifier">The damage modifier to add</param>
        void AddDamageModifier(IDamageModifier modifier);

        /// <summary>
        /// Adds a healing modifier
        /// </summary>
        /// <param name="modifier">The healing modifier to add</param>
        void AddHealingModifier(IRestoreHealthModifier modifier);

        /// <summary>
        /// Apply damage to someone, can deplete lifepoints and further run the LifepointsDepleted event.
        /// </summary>
        /// <param name="e">Information and applied amount of damage</param>
        void ApplyDamage(Args.ApplyDamageEventArgs e);

        /// <summary>
        /// Clear all damage modifiers attached to this property
        /// </summary>
        void ClearDamageModifiers();

        /// <summary>
        /// Clear all healing modifiers attached to this property
        /// </summary>
        void ClearHealingModifiers();

        /// <summary>
        /// Restore lifepoints to someone, any healing modifiers are taken into account
        /// </summary>
        /// <param name="e">The information about the lifepoints to restore and the net amount of lifepoints restored</param>
        void Heal(Args.RestoreHealthEventArgs e);

        /// <summary>
        /// Remove a certain damage modifier
        /// </summary>
        /// <param name="modifier">The damage modifier to remove</param>
        void RemoveDamageModifier(IDamageModifier modifier);

        /// <summary>
        /// Remove a certain healing modifier
        /// </summary>
        /// <param name="modifier">The healing modifier to remove</param>
        void RemoveHealingModifier(IRestoreHealthModifier modifier);

        /// <summary>
        /// Set which damage modifiers to be attached to this property
        /// </summary>
        /// <param name="damageModifiers">The list of damage modifiers to attach</param>
        void SetDamageModifiers(List<IDamageModifier> damageModifiers);

        /// <summary>
        /// Set which healing modifiers to be attached to this property
        /// </summary>
        /// <param name="lifepointsModifiers">The list of healing modifiers to attach</param>
        void SetHealingModifiers(List<IRestoreHealthModifier> lifepointsModifiers);

        /// <summary>
        /// Occurs when the owner's lifepoints has been depleted
        /// </summary>
        event LifepointsDepletedEventHandler LifepointsDepleted;

        /// <summary>
        /// Occurs when the owner of this property has been damaged
        /// </summary>
        event HealthProperty.ApplyDamageEventHandler Damaged;

        /// <summary>
        /// Occurs when the owner of this is healed
        /// </summary>
        event HealthProperty.HealedEventHandler Healed;
    }
}
