/*
 * Abstract base for weapons that turns fire requests from UseItem into single shots or repeated
 * FireProjectile calls scheduled with Unity's Invoke, depending on the current firing mode.
 * Subclasses implement FireProjectile and call the protected helpers for sound, muzzle flash,
 * recoil and the recovery timer that gates WeaponReadyToFire. Start must run before use: it sets
 * the first firing mode, builds the recoil tween tables, creates the projectile list and
 * subscribes to level events, which OnDestroy removes again. The item's inventory events add and
 * remove the weapon-activation subscriptions, so only a weapon in the inventory shows or hides
 * itself when weapons are switched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Level.Characters;
using Level.Characters.Base;
using Level.Controls.Weapons;
using Level.Items.Base;
using Level.Projectiles.Base;
using PrefabCache;
using UnityEngine;
using ZeroTypes.ZeroTypes.Enums;
using Level.Items.Weapons;
using Inventory.Args;
using System.Collections.ObjectModel;
using Inventory.ItemTypes;
using Inventory;
using Level;

namespace Level.Items.Weapons.Base
{
    /// <summary>
    /// Weapon class that implements the IWeaponType interface. This is the base class for all weapons in the game.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public abstract class Weapon : Item, IWeaponType
    {
        #region MEMBERS

        /// <summary>
        /// Played when fire begins with no ammo left on a weapon that needs ammo; null means
        /// silent.
        /// </summary>
        public AudioClip CfgAmmoDepletedSound;

        /// <summary>
        /// Delay in seconds between two shots.
        /// </summary>
        public float CfgDelayBetweenShots;

        /// <summary>
        /// Played by PlayFireSound with a randomized pitch; null means silent.
        /// </summary>
        public AudioClip CfgFireSound;

        /// <summary>
        /// Defines the firing modes of the Weapon (single or continuous)
        /// </summary>
        public WeaponFireingMode[] CfgFireingModes;

        /// <summary>
        /// Initial Ammunition count after picking up that weapon.
        /// </summary>
        public int CfgInitialAmmunition;

        /// <summary>
        /// Muzzle flash spawned at the end of the barrel after a shot.
        /// </summary>
        public ReusablePrefab CfgMuzzleFlash;

        /// <summary>
        /// Position at which the muzzle flash is spawned.
        /// </summary>
        public Transform CfgMuzzleFlashPosition;


        /// <summary>
        /// Optical recoil offset.
        /// </summary>
        public Vector3 CfgOpticalRecoil;

        /// <summary>
        /// Duration of the optical recoil.
        /// </summary>
        public float CfgOpticalRecoilTime;

        /// <summary>
        /// Weapon's recoil.
        /// </summary>
        public float CfgRecoil;

        /// <summary>
        /// True, if this Weapon requires Ammo.
        /// </summary>
        public bool CfgRequiresAmmo;

        /// <summary>
        /// Represents the weapon's graphical model.
        /// </summary>
        public GameObject CfgWeaponGraphics;

        /// <summary>
        /// Kept in step with _currentFireModeIndex; the index drives CycleFireingMode.
        /// </summary>
        private WeaponFireingMode _currentFireMode;
        private int _currentFireModeIndex;

        /// <summary>
        /// Built once in Start. The first moves the graphics to the recoil offset over half of
        /// CfgOpticalRecoilTime and on completion calls ResetOpticalRecoil, which uses the second
        /// to move back to local zero over the other half; with 0.2 seconds that is 0.1 out and 0.1
        /// back.
        /// </summary>
        private Hashtable _ht_iTweenOpticalRecoil;
        private Hashtable _ht_iTweenOpticalRecoilReset;

        /// <summary>
        /// Subclasses add their projectiles here and ProjectileOnDeath removes them; the list is
        /// only created in Start.
        /// </summary>
        protected List<Projectile> CurrentlyActiveProjectiles;

        /// <summary>
        /// Cleared by StartWeaponRecoveryTimer and set again by SetWeaponReady after the delay.
        /// </summary>
        protected bool WeaponReadyToFire { get; private set; }

        #endregion // MEMBERS

        #region INTERFACES

        #region IWeaponType

        public ReadOnlyCollection<Projectile> ActiveProjectiles
        {
            // Wraps the live list, so it shows projectiles added or removed later.
            get { return CurrentlyActiveProjectiles.AsReadOnly(); }
        }

        public void AddAmmo(int amount)
        {
            // No upper limit is applied.
            Ammo += amount;
        }

        public int Ammo { get; private set; }

        public void CycleFireingMode()
        {
            // Wraps around: with two modes, index 1 becomes (1 + 1) % 2 = 0.
            _currentFireModeIndex = (_currentFireModeIndex + 1) % CfgFireingModes.Length;
            _currentFireMode = CfgFireingModes[_currentFireModeIndex];
        }

        public WeaponFireingMode Mode {
            get { return _currentFireMode; }

            set
            {
                // Array.IndexOf gives -1 for a value not in CfgFireingModes; the next
                // CycleFireingMode then moves to index 0.
                _currentFireModeIndex = Array.IndexOf(CfgFireingModes, value);
                _currentFireMode = value;
            }
        }

        public float Recoil
        {
            get { return CfgRecoil; }
        }

        public void RemoveAmmo(int amount)
        {
            // Clamps at zero: with 3 rounds, RemoveAmmo(5) leaves 0.
            Ammo -= amount;
            if (Ammo < 0)
                Ammo = 0;
        }

        public bool RequiresAmmo
        {
            get { return CfgRequiresAmmo; }
        }

        public void SelectWeapon()
        {
            // Every weapon subscribed through its inventory handler receives this, so this weapon
            // shows itself and all others hide.
            Level.Instance.CommunicationComponent.BroadcastEvent("WeaponActivated", new WeaponActivatedEventArgs(this));
        }

        #endregion // IWeaponType

        #region IItemType

        /// <summary>
        /// Tries to fire the weapon if it is ready to shoot.
        /// </summary>
        public override void UseItem(IItemUsageArgs args)
        {
            // A null argument also fails this test and throws.
            if (!(args is IWeaponUsageArgs))
                throw new ArgumentException("The provided IItemUsageArgs are not of type IWeaponUsageArgs!");

            var weaponUsageArgs = args as IWeaponUsageArgs;

            // Only plays the sound on BeginFire; the mode branches below still run, so whether a
            // shot leaves with no ammo is up to FireProjectile.
            if (RequiresAmmo && Ammo <= 0 && weaponUsageArgs.State == WeaponUsageArgs.FireingState.BeginFire)
                PlayDepletedSound();

            // Single mode fires at most one shot per BeginFire, and only once the recovery timer
            // has passed.
            if (Mode == WeaponFireingMode.Single && weaponUsageArgs.State == WeaponUsageArgs.FireingState.BeginFire)
            {
                if (WeaponReadyToFire)
                    FireProjectile();
            }
            else if (Mode == WeaponFireingMode.Single && weaponUsageArgs.State != WeaponUsageArgs.FireingState.BeginFire)
            {
                // Any other state in single mode cancels pending repeats, for example ones left
                // running before the mode was switched.
                CancelAutoFire();
            }
            else if (Mode == WeaponFireingMode.Continuous && weaponUsageArgs.State == WeaponUsageArgs.FireingState.BeginFire)
            {
                // With a delay of 0.1 seconds and the weapon ready, shots come at 0, 0.1, 0.2
                // seconds and so on; when not ready, the first shot waits one delay. The repeats
                // are not checked against WeaponReadyToFire here.
                if (WeaponReadyToFire)
                {
                    FireProjectile();
                    InvokeRepeating("FireProjectile", CfgDelayBetweenShots, CfgDelayBetweenShots);
                }
                else
                    InvokeRepeating("FireProjectile", CfgDelayBetweenShots, CfgDelayBetweenShots);
            }
            else if (Mode == WeaponFireingMode.Continuous && weaponUsageArgs.State == WeaponUsageArgs.FireingState.EndFire)
                CancelAutoFire();
        }


        #endregion // IItemType

        #endregion // INTERFACES

        #region METHODS

        /// <summary>
        /// Called both directly and by name through InvokeRepeating and CancelInvoke, so its name
        /// must stay.
        /// </summary>
        protected abstract void FireProjectile();

        /// <summary>
        /// Adjusts the item's parameters and subscribes to events.
        /// </summary>
        private void ItemAddedToInventoryHandler(object sender, ItemAddedToInventoryEventArgs e)
        {
            // These event names must match the broadcast strings, including their case.
            Level.Instance.CommunicationComponent.SubscribeToEvent<WeaponActivatedEventArgs>("WeaponActivated",
                WeaponActivatedEventHandler);
            Level.Instance.CommunicationComponent.SubscribeToEvent<WeaponDeactivatedEventArgs>("WeaponDeActivated",
                WeaponDeactivatedEventHandler);

            // Each time the weapon enters the inventory, the initial ammunition is granted through
            // the level.
            if (RequiresAmmo)
                Level.Instance.AddAmmoToWeapon(this, CfgInitialAmmunition);
        }

        /// <summary>
        /// Unsubscribes from events.
        /// </summary>
        private void ItemRemovedFromInventoryHandler(object sender, ItemRemovedFromInventoryEventArgs e)
        {
            // Must pass the same handler methods as the subscription to remove them.
            Level.Instance.CommunicationComponent.UnSubscribeFromEvent<WeaponActivatedEventArgs>("WeaponActivated",
                WeaponActivatedEventHandler);
            Level.Instance.CommunicationComponent.UnSubscribeFromEvent<WeaponDeactivatedEventArgs>("WeaponDeActivated",
                WeaponDeactivatedEventHandler);
        }


        private void ResetOpticalRecoil()
        {
            // Runs as the oncomplete callback of the recoil tween, which names it by string.
            iTween.MoveTo(CfgWeaponGraphics, _ht_iTweenOpticalRecoilReset);
        }

        private void SetWeaponReady()
        {
            // Invoked by name from StartWeaponRecoveryTimer.
            WeaponReadyToFire = true;
        }

        private void Start()
        {
            // Forces the weapon to be usable whatever the inspector says.
            CfgUseAble = true;
            // Item.OnItemAddedToInventory and OnItemRemovedFromInventory raise these events.
            ItemAddedToInventory += ItemAddedToInventoryHandler;
            ItemRemovedFromInventory += ItemRemovedFromInventoryHandler;

            // Keeps the InvokeRepeating interval positive and makes the recovery timer in
            // StartWeaponRecoveryTimer always start.
            if (CfgDelayBetweenShots < 0.01f)
                CfgDelayBetweenShots = 0.01f;

            // Needs at least one configured mode; an empty array throws here.
            _currentFireMode = CfgFireingModes[0];
            _currentFireModeIndex = 0;
            WeaponReadyToFire = true;

            // These three subscriptions are undone in OnDestroy.
            Level.Instance.CharacterRespawned += OnCharacterRespawned;
            Level.Instance.CharacterKilled += OnCharacterKilled;
            Level.Instance.CommunicationComponent.SubscribeToEvent<global::Level.LevelGeometry.TeleportObjectEventArgs>("PlayerBeginTeleport", OnPlayerTeleport);

            // ActiveProjectiles and ProjectileOnDeath depend on this list, so they need Start to
            // have run.
            CurrentlyActiveProjectiles = new List<Projectile>();

            _ht_iTweenOpticalRecoil = iTween.Hash("position", CfgOpticalRecoil,
                "time", CfgOpticalRecoilTime/2, "islocal", true,
                "easetype", iTween.EaseType.easeInExpo,
                "oncompletetarget", gameObject, "oncomplete", "ResetOpticalRecoil");

            _ht_iTweenOpticalRecoilReset = iTween.Hash("position", Vector3.zero,
                "time", CfgOpticalRecoilTime/2, "islocal", true,
                "easetype", iTween.EaseType.easeInExpo);

        }

        /// <summary>
        /// The level outlives its scene, so a weapon destroyed by a level load leaves its events and
        /// the inventory.
        /// </summary>
        private void OnDestroy()
        {
            Level.Instance.CharacterRespawned -= OnCharacterRespawned;
            Level.Instance.CharacterKilled -= OnCharacterKilled;
            Level.Instance.CommunicationComponent.UnSubscribeFromEvent<global::Level.LevelGeometry.TeleportObjectEventArgs>("PlayerBeginTeleport", OnPlayerTeleport);
            Level.Instance.InventoryComponent.RemoveItem(this);
        }

        /// <summary>
        /// Hook for subclasses; the base does nothing on teleport.
        /// </summary>
        protected virtual void OnPlayerTeleport(global::Level.LevelGeometry.TeleportObjectEventArgs args)
        {
        }

        protected void CancelAutoFire()
        {
            // Stops only the FireProjectile calls; a pending SetWeaponReady still runs, so
            // readiness comes back.
            CancelInvoke("FireProjectile");
        }

        protected void FireingEffect(Vector3 position, Quaternion rotation)
        {
            if (CfgMuzzleFlash)
            {
                // Uses the configured muzzle transform's position when set, otherwise the
                // caller's; the rotation is always the caller's.
                if (!CfgMuzzleFlashPosition)
                    PrefabCache.PrefabCache.Instance.Instantiate(CfgMuzzleFlash, position, rotation);
                else
                    PrefabCache.PrefabCache.Instance.Instantiate(CfgMuzzleFlash, CfgMuzzleFlashPosition.position, rotation);
            }

            // Raised even when no muzzle flash is configured.
            if (WeaponEffectsExecuted != null)
                WeaponEffectsExecuted(this, new WeaponEffectsEventHandlerArgs());
        }

        protected virtual void OnCharacterKilled(object sender, CharacterKilledEventHandlerArgs args)
        {
            // Stops auto fire for any killed character, since the arguments are not inspected.
            CancelInvoke("FireProjectile");
        }

        /// <summary>
        /// Hook for subclasses; the base does nothing on respawn.
        /// </summary>
        protected virtual void OnCharacterRespawned(object sender, RespawnedEventArgs args)
        {
        }

        protected void PlayDepletedSound()
        {
            if (CfgAmmoDepletedSound)
            {
                // With a base pitch of 1 and a random pitch of 0.1, each sound plays at a pitch
                // between 0.9 and 1.1.
                ModifyAudioSourceWithRandomPitch();
                audio.PlayOneShot(CfgAmmoDepletedSound);
            }
        }

        protected void PlayFireSound()
        {
            if (CfgFireSound)
            {
                ModifyAudioSourceWithRandomPitch();
                audio.PlayOneShot(CfgFireSound);
            }
        }

        protected virtual void ProjectileOnDeath(object sender, Projectile.OnDeathEventArgs args)
        {
            // Also unsubscribes so that a dead projectile no longer calls back into this weapon.
            CurrentlyActiveProjectiles.Remove(sender as Projectile);
            (sender as Projectile).Death -= ProjectileOnDeath;
        }

        protected void RecoilEffect()
        {

            // The graphics tween runs alongside a physical impulse of Recoil along the weapon's
            // local forward axis on the player's rigidbody, so the sign of CfgRecoil decides the
            // push direction.
            iTween.MoveTo(CfgWeaponGraphics, _ht_iTweenOpticalRecoil);
            Level.Instance.PlayerCharacterInstance.rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * Recoil, ForceMode.Impulse);
        }

        protected void StartWeaponRecoveryTimer()
        {
            // After the clamp in Start this is always true; with a 0.25 second delay the weapon
            // stays unready for 0.25 seconds.
            if (CfgDelayBetweenShots > 0f)
            {
                WeaponReadyToFire = false;
                Invoke("SetWeaponReady", CfgDelayBetweenShots);
            }
        }

        protected void WeaponActivatedEventHandler(WeaponActivatedEventArgs args)
        {
            // The broadcast weapon shows itself; every other subscribed weapon hides and stops
            // auto fire.
            if (args.ActivatedWeapon == this)
            {
                gameObject.SetActiveRecursively(true);
            }
            else
            {
                gameObject.SetActiveRecursively(false);
                CancelAutoFire();
            }
        }

        protected void WeaponDeactivatedEventHandler(WeaponDeactivatedEventArgs args)
        {
            // Only the named weapon hides, but every subscribed weapon cancels its auto fire.
            if (args.DeactivatedWeapon == this)
            {
                gameObject.SetActiveRecursively(false);
            }

            CancelAutoFire();
        }

        #endregion // METHODS

        #region EVENTS
        /// <summary>
        /// Raised by FireingEffect after the muzzle flash is spawned.
        /// </summary>
        public event WeaponEffectsEventHandler WeaponEffectsExecuted;

        public delegate void WeaponEffectsEventHandler(object sender, WeaponEffectsEventHandlerArgs args);

        public class WeaponEffectsEventHandlerArgs
        {
        }

        #endregion // EVENTS
    }
}
