/*
 * Builds the level service from copied config values and two bus subscriptions, then sits between
 * callers and the scene. Character calls go to the spawned player character, whose events are
 * re-raised here, so SpawnNewPlayerCharacter must run before any of them. The active weapon is
 * tracked only from "WeaponActivated" broadcasts, and "WeaponDeActivated" is broadcast when it is
 * replaced or leaves the inventory. Camera calls go to the current CameraControl instance, which
 * is configured again whenever that instance changes.
 */
using System.Collections.Generic;
using Communication;
using Inventory;
using Inventory.Args;
using Inventory.ItemTypes;
using Level.Characters;
using Level.Characters.Base;
using Level.Controls.Camera;
using Level.Controls.Weapons;
using Level.Items;
using Level.Items.Base;
using UnityAdapter;
using UnityAdapter.Args;
using UnityEngine;

namespace Level
{
    /// <summary>
    /// The level service that Facade resolves: owns the player character, forwards character calls
    /// to it and camera calls to CameraControl, and controls the weapons in the inventory.
    /// </summary>
    public class Level : ILevel
    {
        /// <summary>
        /// Serves both as the template that is instantiated and, through its position and rotation,
        /// as the default spawn pose.
        /// </summary>
        private readonly Transform _playerCharacterPrefab;
        private readonly Vector3 _cameraDistanceToPlayer;
        private readonly float _cameraFollowDelay;
        private readonly float _cameraLookAtDelay;

        /// <summary>
        /// The camera instance that last received the configured distance and delays; comparing it
        /// with CameraControl.Instance shows when a new camera needs them.
        /// </summary>
        private ICameraControl _cameraControl;
        /// <summary>
        /// Null means no weapon is active. Only the two bus listeners change it; SelectWeapon never
        /// sets it directly.
        /// </summary>
        private IWeaponType _activeWeapon;

        /// <summary>
        /// The config values are copied, so they outlive the scene object that holds the config.
        /// </summary>
        public Level(ICommunication communication, IInventory inventory, ApplicationCoreConfig config)
        {
            // Set first: CameraControl reads Level.Instance when it creates the camera.
            Instance = this;

            CommunicationComponent = communication;
            InventoryComponent = inventory;

            CameraSetupPrefab = config.CfgCameraPrefab;
            PlayerLayer = config.CfgPlayerLayer;
            PlayerTag = config.CfgPlayerTag;
            PlayerCharacterRespawnDelay = config.CfgPlayerRespawnDelay;
            _playerCharacterPrefab = config.CfgPlayerCharacterPrefab;
            _cameraDistanceToPlayer = config.CfgCameraDistanceToPlayer;
            _cameraFollowDelay = config.CfgCameraFollowDelay;
            _cameraLookAtDelay = config.CfgCameraLookAtDelay;

            // These listeners keep _activeWeapon in step with the weapons and the inventory, and
            // they stay on the bus for as long as the bus holds them.
            CommunicationComponent.SubscribeToEvent<WeaponActivatedEventArgs>("WeaponActivated", WeaponActivatedListener);
            CommunicationComponent.SubscribeToEvent<InventoryContentChangedEventArgs>("InventoryContentChanged", InventoryContentChangedListener);
        }

        public static Level Instance { get; private set; }

        public ICommunication CommunicationComponent { get; private set; }

        public IInventory InventoryComponent { get; private set; }

        public GameObject CameraSetupPrefab { get; private set; }

        #region ILevel

        /// <summary>
        /// A killed character deactivates itself until it is respawned.
        /// </summary>
        public bool PlayerCharacterAlive
        {
            // Unity's bool conversion is false for a destroyed object as well as for null, so a
            // destroyed character also counts as not alive.
            get { return PlayerCharacterInstance && PlayerCharacterInstance.gameObject.active; }
        }

        public Character PlayerCharacterInstance { get; private set; }

        public float PlayerCharacterRespawnDelay { get; private set; }

        public int PlayerLayer { get; private set; }

        public string PlayerTag { get; private set; }

        /// <summary>
        /// The item's prefab is looked up by name in Resources; null if there is none.
        /// </summary>
        public IItemType GetItemPrefabReference(string itemName)
        {
            GameObject prefab = Resources.Load(itemName) as GameObject;
            // Returns null when the resource is missing, is not a GameObject, or has no Item
            // component.
            return prefab ? prefab.GetComponent<Item>() : null;
        }

        public void LoadLevel(int numberOfLevel)
        {
            Application.LoadLevel(numberOfLevel);
        }

        public void LoadLevel(string levelName)
        {
            Application.LoadLevel(levelName);
        }

        public void RespawnPlayerCharacter(Vector3 position)
        {
            // Forwards to the current character rather than spawning one, so a character must
            // already exist.
            Respawn(position);
        }

        /// <summary>
        /// Spawns at the position the prefab has.
        /// </summary>
        public void SpawnNewPlayerCharacter()
        {
            // Uses the prefab's stored position together with the prefab's own rotation.
            SpawnNewPlayerCharacter(_playerCharacterPrefab.position);
        }

        /// <summary>
        /// Replaces the current player character; its events are raised again by the level.
        /// </summary>
        public void SpawnNewPlayerCharacter(Vector3 position)
        {
            // Unity destroys the old object at the end of the frame, so the old and new characters
            // both exist until then.
            if (PlayerCharacterInstance)
                Object.Destroy(PlayerCharacterInstance.gameObject);

            Transform playerCharacter = MonoHelper.Instance.InstantiateObject(_playerCharacterPrefab, position, _playerCharacterPrefab.rotation);
            PlayerCharacterInstance = playerCharacter.GetComponent<Character>();

            // Wiring each new character to the level's own events means callers subscribe once, to
            // the level, and keep receiving events across respawns and replacements.
            PlayerCharacterInstance.CharacterKilled += OnCharacterKilled;
            PlayerCharacterInstance.CharacterRespawned += OnCharacterRespawned;
            PlayerCharacterInstance.CharacterInstanceDestroyed += OnCharacterInstanceDestroyed;
        }

        #endregion

        #region ICharacter

        /// <summary>
        /// This method and the other character calls use PlayerCharacterInstance without a check,
        /// so they throw before the first spawn.
        /// </summary>
        public void Jump(JumpArgs args)
        {
            PlayerCharacterInstance.Jump(args);
        }

        public void Kill()
        {
            PlayerCharacterInstance.Kill();
        }

        public void Respawn(Vector3 position)
        {
            PlayerCharacterInstance.Respawn(position);
        }

        public void StartMoveLeft()
        {
            PlayerCharacterInstance.StartMoveLeft();
        }

        public void StartMoveLeft(float speed)
        {
            PlayerCharacterInstance.StartMoveLeft(speed);
        }

        public void StartMoveRight()
        {
            PlayerCharacterInstance.StartMoveRight();
        }

        public void StartMoveRight(float speed)
        {
            PlayerCharacterInstance.StartMoveRight(speed);
        }

        public void StopMoving()
        {
            PlayerCharacterInstance.StopMoving();
        }

        public event DestroyedEventHandler CharacterInstanceDestroyed;
        public event KilledEventHandler CharacterKilled;
        public event RespawnedEventHandler CharacterRespawned;

        private void OnCharacterInstanceDestroyed(object sender, CharacterInstanceDestroyedEventHandlerArgs args)
        {
            // Raising an event that has no subscribers would throw, hence the null check. The
            // sender passed on is still the character, not the level.
            if (CharacterInstanceDestroyed != null)
                CharacterInstanceDestroyed(sender, args);
        }

        private void OnCharacterKilled(object sender, CharacterKilledEventHandlerArgs args)
        {
            if (CharacterKilled != null)
                CharacterKilled(sender, args);
        }

        private void OnCharacterRespawned(object sender, RespawnedEventArgs args)
        {
            if (CharacterRespawned != null)
                CharacterRespawned(sender, args);
        }

        #endregion

        #region IWeaponControls

        public IWeaponType ActiveWeapon
        {
            get { return _activeWeapon; }
        }

        public IList<IWeaponType> WeaponsInInventory
        {
            get { return InventoryComponent.GetItemsOfType<IWeaponType>(); }
        }

        public void AddAmmoToWeapon(string weaponName, int amount)
        {
            // A name that finds a non-weapon item throws InvalidCastException. A name that finds
            // nothing passes the cast as null and then fails at AddAmmo.
            AddAmmoToWeapon((IWeaponType) InventoryComponent.GetItem(weaponName), amount);
        }

        public void AddAmmoToWeapon(IWeaponType weapon, int amount)
        {
            weapon.AddAmmo(amount);
        }

        public void SelectNextWeapon()
        {
            SelectWeaponBesideActive(1);
        }

        public void SelectPreviousWeapon()
        {
            SelectWeaponBesideActive(-1);
        }

        public void SelectWeapon(string weaponName)
        {
            // Same lookup and cast as AddAmmoToWeapon, so the same failures apply to an unknown
            // name or a non-weapon item.
            SelectWeapon((IWeaponType) InventoryComponent.GetItem(weaponName));
        }

        /// <summary>
        /// The weapon broadcasts "WeaponActivated"; the level's listener then deactivates the
        /// previous one.
        /// </summary>
        public void SelectWeapon(IWeaponType weapon)
        {
            weapon.SelectWeapon();
        }

        /// <summary>
        /// Does nothing while no weapon is active.
        /// </summary>
        public void UseCurrentWeapon(IWeaponUsageArgs e)
        {
            if (_activeWeapon != null)
                InventoryComponent.UseItem(_activeWeapon, e);
        }

        public bool WeaponContainedInInventory(string weaponName)
        {
            // The is test yields false for a missing item as well as for a non-weapon, so this
            // never throws.
            return InventoryComponent.GetItem(weaponName) is IWeaponType;
        }

        public bool WeaponContainedInInventory(IWeaponType weapon)
        {
            // Builds a fresh list through GetItemsOfType on every call and compares by Contains on
            // that list.
            return WeaponsInInventory.Contains(weapon);
        }

        /// <summary>
        /// Steps through the weapons in the inventory, wrapping around. Without an active weapon,
        /// next selects the first and previous the last.
        /// </summary>
        private void SelectWeaponBesideActive(int step)
        {
            IList<IWeaponType> weapons = WeaponsInInventory;
            if (weapons.Count == 0)
                return;

            // IndexOf gives -1 when no weapon is active. For previous, the index is moved to 0 so
            // that 0 - 1 wraps to the last weapon, while next goes from -1 + 1 to the first.
            int index = weapons.IndexOf(_activeWeapon);
            if (index < 0 && step < 0)
                index = 0;

            // Adding Count keeps the dividend non-negative, since C# % keeps the dividend's sign.
            // With 3 weapons and the active one at 0, previous gives (0 - 1 + 3) % 3 = 2; with the
            // active one at 2, next gives (2 + 1 + 3) % 3 = 0.
            SelectWeapon(weapons[(index + step + weapons.Count) % weapons.Count]);
        }

        private void WeaponActivatedListener(WeaponActivatedEventArgs args)
        {
            IWeaponType previousWeapon = _activeWeapon;
            _activeWeapon = args.ActivatedWeapon;

            // Reselecting the active weapon, or activating a weapon when none was active,
            // broadcasts no deactivation.
            if (previousWeapon != null && previousWeapon != _activeWeapon)
                CommunicationComponent.BroadcastEvent("WeaponDeActivated", new WeaponDeactivatedEventArgs(previousWeapon));
        }

        /// <summary>
        /// A weapon that left the inventory stops being the active one.
        /// </summary>
        private void InventoryContentChangedListener(InventoryContentChangedEventArgs args)
        {
            // Runs on every inventory change, but acts only when the active weapon is no longer
            // among the inventory's weapons.
            if (_activeWeapon != null && !WeaponContainedInInventory(_activeWeapon))
            {
                IWeaponType removedWeapon = _activeWeapon;
                _activeWeapon = null;
                CommunicationComponent.BroadcastEvent("WeaponDeActivated", new WeaponDeactivatedEventArgs(removedWeapon));
            }
        }

        #endregion

        #region IMouseAim

        /// <summary>
        /// The point under the mouse in the player's plane (the plane z = player's z).
        /// </summary>
        public Vector3 PlayerAimPosition
        {
            get
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Solves origin.z + t * direction.z = player z for t. With the ray starting at z =
                // -10, direction.z = 0.5 and the player at z = 0, t = 20 and the point lands at z
                // = 0. If direction.z is 0, the float division yields infinity or NaN instead of
                // throwing.
                float distance = (PlayerCharacterInstance.transform.position.z - ray.origin.z) / ray.direction.z;
                return ray.origin + ray.direction * distance;
            }
        }

        #endregion

        #region ICameraControl

        /// <summary>
        /// A new camera (the first one, or one after a level load) gets the configured distance
        /// and delays.
        /// </summary>
        private ICameraControl CameraControlComponent
        {
            get
            {
                // True on first use and whenever CameraControl.Instance has been replaced, for
                // example after a level load.
                if (_cameraControl != CameraControl.Instance)
                {
                    _cameraControl = CameraControl.Instance;
                    // These overwrite anything set through the setters below on an earlier camera,
                    // so runtime changes do not carry over to a new camera.
                    _cameraControl.CameraFollowTargetDistance = _cameraDistanceToPlayer;
                    _cameraControl.CameraFollowingTargetDelay = _cameraFollowDelay;
                    _cameraControl.CameraLookAtTargetDelay = _cameraLookAtDelay;
                }

                return _cameraControl;
            }
        }

        public Transform CameraCurrentFollowTarget
        {
            get { return CameraControlComponent.CameraCurrentFollowTarget; }
        }

        public Vector3 CameraFollowTargetDistance
        {
            get { return CameraControlComponent.CameraFollowTargetDistance; }
            set { CameraControlComponent.CameraFollowTargetDistance = value; }
        }

        public float CameraFollowingTargetDelay
        {
            get { return CameraControlComponent.CameraFollowingTargetDelay; }
            set { CameraControlComponent.CameraFollowingTargetDelay = value; }
        }

        public float CameraLookAtTargetDelay
        {
            get { return CameraControlComponent.CameraLookAtTargetDelay; }
            set { CameraControlComponent.CameraLookAtTargetDelay = value; }
        }

        public void CameraFollowTarget(Transform target)
        {
            CameraControlComponent.CameraFollowTarget(target);
        }

        public void ShakeCamera(Vector3 amount, float duration)
        {
            CameraControlComponent.ShakeCamera(amount, duration);
        }

        public void CameraStopFollow()
        {
            CameraControlComponent.CameraStopFollow();
        }

        #endregion
    }
}
