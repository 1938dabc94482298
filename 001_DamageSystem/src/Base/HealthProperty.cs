using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using PrefabCache;

namespace DamageSystem.Base
{
    /// <summary>
    /// A property that can be attached to a game object or prefab that will keep track of how much damage has been applied to it, when it reaches a certain amount of damage an event occurs.
    /// </summary>
    public class HealthProperty : MonoBehaviour, IHealthProperty
    {
        /// <summary>
        /// Maximum amount of lifepoints for the owner of this property, once the owner gets damaged to this certain amount a certain event will occur. Inspector Configuration
        /// </summary>
        public int CfgMaxLifepoints = 1;
        /// <summary>
        /// Visual effect when the owner of this property gets damaged. Inspector Configuration. Reusable prefab
        /// </summary>
        public ReusablePrefab CfgOnDamagedEffect;
        /// <summary>
        /// Visual effect when the owner is healed. Inspector Configuration. Reusable prefab
        /// </summary>
        public ReusablePrefab CfgOnHealedEffect;
        /// <summary>
        /// Visual effect when the owner's lifepoints are zero. Inspector Configuration. Reusable prefab
        /// </summary>
        public ReusablePrefab CfgOnLifepointsDepletedEffect;
        private int _currentLifepoints;
        private List<IDamageModifier> _damageModifiers;
        /// <summary>
        /// Starts true so no depleted event fires before Awake; assigning Health a positive value
        /// clears it, re-arming the event for the next time health reaches zero.
        /// </summary>
        private bool _lifepointsDepletedEventSent = true;
        private List<IRestoreHealthModifier> _restoreLifepointsModifiers;

        /// <summary>
        /// Adds a damage modifier
        /// </summary>
        /// <param name="modifier">The damage modifier to add</param>
        public void AddDamageModifier(IDamageModifier modifier)
        {
            _damageModifiers.Add(modifier);
        }

        /// <summary>
        /// Adds a healing modifier
        /// </summary>
        /// <param name="modifier">The healing modifier to add</param>
        public void AddHealingModifier(IRestoreHealthModifier modifier)
        {
            _restoreLifepointsModifiers.Add(modifier);
        }

        /// <summary>
        /// Apply damage to the owner of this property, can deplete the owner's lifepoints and further run the LifepointsDepleted event.
        /// </summary>
        /// <param name="e">Information and applied amount of damage</param>
        public void ApplyDamage(Args.ApplyDamageEventArgs e)
        {
            // Modifiers run in list order, each receiving the previous result, so the result can
            // be negative or larger than the raw amount.
            var calculated = CalculateDamage(e);

            // Net damage of zero or below spawns no effect and raises no Damaged event, but the
            // health step below still runs.
            if(calculated > 0 && CfgOnDamagedEffect)
            {
                PrefabCache.PrefabCache.Instance.Instantiate(CfgOnDamagedEffect, transform.position);
            }

            if(Damaged != null && calculated > 0)
                Damaged(new ApplyDamageExtendedEventArgs(e, calculated));


            // Clamps at zero on the way down. A negative net damage takes the first branch and
            // raises health, with no upper cap at MaxHealth. Example: health 5, net damage 8 gives
            // 0; net damage -3 gives 8.
            if (Health - calculated >= 0)
                Health -= calculated;
            else
                Health = 0;

            // Fires once per depletion: the flag stays set until Health is next assigned above
            // zero, so further hits at zero raise nothing. Damage calling this at health zero
            // after a heal-to-positive will fire again.
            if (Health <= 0 && !_lifepointsDepletedEventSent)
            {
                _lifepointsDepletedEventSent = true;

                if(CfgOnLifepointsDepletedEffect)
                {
                    PrefabCache.PrefabCache.Instance.Instantiate(CfgOnLifepointsDepletedEffect, transform.position);
                }
                

                if (LifepointsDepleted != null)
                    LifepointsDepleted(this, new Args.LifepointsDepletedEventArgs());
            }
        }

        /// <summary>
        /// Clear all damage modifiers attached to this property
        /// </summary>
        public void ClearDamageModifiers()
        {
            _damageModifiers.Clear();
        }

        /// <summary>
        /// Clear all healing modifiers attached to this property
        /// </summary>
        public void ClearHealingModifiers()
        {
            _restoreLifepointsModifiers.Clear();
        }


        /// <summary>
        /// Returns the damage modifiers in a readonly collection
        /// </summary>
        public ReadOnlyCollection<IDamageModifier> DamageModifiers
        {
            get
            {
                return _damageModifiers.AsReadOnly();
            }
        }

        /// <summary>
        /// Restore lifepoints to the owner of this property, any healing modifiers are taken into account
        /// </summary>
        /// <param name="e">The information about the lifepoints to restore and the net amount of lifepoints restored</param>
        public void Heal(Args.RestoreHealthEventArgs e)
        {
            var calculatedLifepointsToRestore = CalculateRestoredLifepoints(e);

            // No cap at MaxHealth is applied, so health can exceed the configured maximum; a
            // negative restored amount can drive health below zero without raising
            // LifepointsDepleted.
            Health += calculatedLifepointsToRestore;

            // Unlike damage, the effect and the Healed event fire even when the net restored
            // amount is zero or negative.
            if (CfgOnHealedEffect)
            {
                PrefabCache.PrefabCache.Instance.Instantiate(CfgOnHealedEffect, transform.position);
            }
            

            if (Healed != null)
                Healed(new RestoreLifepointsExtendedEventArgs(e, calculatedLifepointsToRestore));
        }

        /// <summary>
        /// Returns the healing modifiers in a readonly collection
        /// </summary>
        public ReadOnlyCollection<IRestoreHealthModifier> HealingModifiers
        {
            get
            {
                return _restoreLifepointsModifiers.AsReadOnly();
            }
        }


        /// <summary>
        /// The current lifepoints
        /// </summary>
        public int Health
        {
            get
            {
                return _currentLifepoints;
            }
            set
            {
                _currentLifepoints = value;
                // Any positive assignment, including from Heal or from outside code, re-arms the
                // depleted event; assigning zero or less leaves the flag as it was.
                if (_currentLifepoints > 0) _lifepointsDepletedEventSent = false;
            }
        }

        /// <summary>
        /// The max lifepoints (Readonly, use the inspector behaviour configurator to change this value)
        /// </summary>
        public int MaxHealth
        {
            get
            {
                return CfgMaxLifepoints;
            }
        }

        /// <summary>
        /// Remove a certain damage modifier
        /// </summary>
        /// <param name="modifier">The damage modifier to remove</param>
        public void RemoveDamageModifier(IDamageModifier modifier)
        {
            _damageModifiers.Remove(modifier);
        }

        /// <summary>
        /// Remove a certain healing modifier
        /// </summary>
        /// <param name="modifier">The healing modifier to remove</param>
        public void RemoveHealingModifier(IRestoreHealthModifier modifier)
        {
            _restoreLifepointsModifiers.Remove(modifier);
        }

        /// <summary>
        /// Set which damage modifiers to be attached to this property
        /// </summary>
        /// <param name="damageModifiers">The list of damage modifiers to attach</param>
        public void SetDamageModifiers(List<IDamageModifier> damageModifiers)
        {
            // Stores the caller's list itself, so later changes to that list by the caller alter
            // this property's modifiers; passing null makes CalculateDamage throw.
            _damageModifiers = damageModifiers;
        }

        /// <summary>
        /// Set which healing modifiers to be attached to this property
        /// </summary>
        /// <param name="lifepointsModifiers">The list of healing modifiers to attach</param>
        public void SetHealingModifiers(List<IRestoreHealthModifier> lifepointsModifiers)
        {
            // Stores the caller's list itself; null is tolerated by CalculateRestoredLifepoints
            // but makes Add, Remove and Clear throw.
            _restoreLifepointsModifiers = lifepointsModifiers;
        }

        private void Awake()
        {
            // Assigning through Health with a positive maximum clears the depleted flag so the
            // first depletion raises the event; a maximum of zero or less leaves it set, so
            // depletion is never reported until health goes positive.
            Health = CfgMaxLifepoints;

            _damageModifiers = new List<IDamageModifier>();
            _restoreLifepointsModifiers = new List<IRestoreHealthModifier>();
        }

        /// <summary>
        /// Calculate the damage diluted by the damage modifiers
        /// </summary>
        /// <param name="e">Information about the absolute damage amount</param>
        /// <returns>Returns the diluted damage amount</returns>
        protected int CalculateDamage(Args.ApplyDamageEventArgs e)
        {
            // Unlike the healing path, there is no null check, so a null list set through
            // SetDamageModifiers throws here.
            if (_damageModifiers.Count == 0)
                return e.DamageAmount;

            var alteredDamage = e.DamageAmount;

            foreach (var modifier in _damageModifiers)
            {
                alteredDamage = modifier.CalculateDamage(alteredDamage, e);
            }

            return alteredDamage;
        }

        /// <summary>
        /// Calculate the restored lifepoints diluted by the restoration modifiers
        /// </summary>
        /// <param name="e">Information about the absolute lifepoint restoration</param>
        /// <returns>Returns the diluted lifepoint restoration amount</returns>
        protected int CalculateRestoredLifepoints(Args.RestoreHealthEventArgs e)
        {
            if (_restoreLifepointsModifiers == null || _restoreLifepointsModifiers.Count == 0)
                return e.RestoredLifepointsAmount;

            var alteredLifepoints = e.RestoredLifepointsAmount;

            foreach (var modifier in _restoreLifepointsModifiers)
            {
                alteredLifepoints = modifier.CalculateRestoredLifepoints(alteredLifepoints, e);
            }

            return alteredLifepoints;
        }

        /// <summary>
        /// Occurs when the owner of this property has been damaged
        /// </summary>
        public event ApplyDamageEventHandler Damaged;

        /// <summary>
        /// Occurs when the owner's lifepoints has been depleted
        /// </summary>
        public event LifepointsDepletedEventHandler LifepointsDepleted;

        /// <summary>
        /// Occurs when the owner is healed
        /// </summary>
        public event HealedEventHandler Healed;


        /// <summary>
        /// Information about the Healed event with the calculated lifepoints restored.
        /// </summary>
        public class RestoreLifepointsExtendedEventArgs
        {
            /// <summary>
            /// Creates an instance of RestoreLifepointsExtendedEventArgs
            /// </summary>
            /// <param name="healthEventArgs">The event args emitted when lifepoints are restored</param>
            /// <param name="netLifepointsRestoredAmount">The calculated amount of restored lifepoints</param>
            public RestoreLifepointsExtendedEventArgs(Args.RestoreHealthEventArgs healthEventArgs, int netLifepointsRestoredAmount)
            {
                HealthEventArgs = healthEventArgs;
                NetLifepointsRestoredAmount = netLifepointsRestoredAmount;
            }

            /// <summary>
            /// Information about the Healed event
            /// </summary>
            public Args.RestoreHealthEventArgs HealthEventArgs;

            /// <summary>
            /// The amount of calculated restored lifepoints
            /// </summary>
            public int NetLifepointsRestoredAmount { get; private set; }
        }

        /// <summary>
        /// Information about the Damaged event with the calculated damage taken.
        /// </summary>
        public class ApplyDamageExtendedEventArgs : EventArgs
        {
            /// <summary>
            /// Creates an instance of ApplyDamageExtendedEventArgs with a calculated damage amount
            /// </summary>
            /// <param name="damageEventArgs">The amount of damage applied, to be diluted by the damage modifiers</param>
            /// <param name="netDamageAmount">The damage amount diluted by the damage modifiers</param>
            public ApplyDamageExtendedEventArgs(Args.ApplyDamageEventArgs damageEventArgs, int netDamageAmount) : base()
            {
                NetDamageAmount = netDamageAmount;
                DamageEventArgs = damageEventArgs;
            }

            /// <summary>
            /// The damage taken after damage modifiers have modified the amount of damage applied
            /// </summary>
            public int NetDamageAmount { get; private set; }
            /// <summary>
            /// The event args object from the damaged event
            /// </summary>
            public Args.ApplyDamageEventArgs DamageEventArgs { get; private set; }
        }

        /// <summary>
        /// An event handler for the Damaged event
        /// </summary>
        /// <param name="e">Information about the ApplyDamageExtendedEventArgs</param>
        public delegate void ApplyDamageEventHandler(ApplyDamageExtendedEventArgs e);

        /// <summary>
        /// An event handler for the Healed event
        /// </summary>
        /// <param name="e">Information about the RestoreLifepointsExtendedEventArgs event</param>
        public delegate void HealedEventHandler(RestoreLifepointsExtendedEventArgs e);
    }

    /// <summary>
    /// An event handler for the LifepointsDepleted event
    /// </summary>
    /// <param name="sender">The sender of the event, that is HealthProperty component</param>
    /// <param name="args">Information about the LifepointsDepletedEventArgs event</param>
    public delegate void LifepointsDepletedEventHandler(object sender, Args.LifepointsDepletedEventArgs args);
}
