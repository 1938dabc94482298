/*
 * Funnels the game's calls into three components (inventory, level and communication) that are
 * resolved once from an Autofac container, plus the prefab cache singleton. BuildApplicationCore
 * must run before Instance is used: it swaps in a fresh static builder, and the private
 * constructor registers the config and the three component types, builds the container and
 * resolves each component. Almost every member forwards its arguments unchanged to one component.
 * LoadLevel empties the inventory before loading, RespawnPlayerCharacter maps onto the level's
 * Respawn, and the Instantiate overloads go to PrefabCache.Instance instead of an injected
 * component.
 */
using Autofac;
using Autofac.Builder;
using Communication;
using Inventory;
using Inventory.Args;
using Inventory.ItemTypes;
using Level;
using Level.Characters.Base;
using Level.Controls.Aiming;
using Level.Controls.Camera;
using Level.Controls.Weapons;
using Level.Items;
using PrefabCache;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityAdapter.Args;
using UnityEngine;

namespace Facade
{
    public class Facade :
        IInventory,
        ILevel,
        ICommunication,
        ICameraControl,
        ICharacter,
        IMouseAim,
        IWeaponControls,
        IPrefabCache

    {
        #region Private Constants ...

        /// <summary>
        /// The builder is static and shared; Autofac allows a ContainerBuilder to be built only
        /// once, so each BuildApplicationCore call replaces it with a fresh builder first.
        /// </summary>
        private static ContainerBuilder ComponentBuilder = new ContainerBuilder();

        #endregion

        #region Private Members ...

        /// <summary>
        /// Stays null until BuildApplicationCore runs, and Instance returns it without a check, so
        /// any caller that comes earlier gets null.
        /// </summary>
        private static Facade _instance;

        #endregion

        #region Singleton ...

        /// <summary>
        /// An explicit static constructor, even an empty one, makes the runtime run the static
        /// field initializers no earlier than the first use of the type.
        /// </summary>
        static Facade()
        {

        }

        #endregion

        #region Private Properties ...

        /// <summary>
        /// Assigned only in the constructor and never replaced, so one Facade always talks to the
        /// same three component instances.
        /// </summary>
        private readonly ICommunication _communication;
        private readonly IInventory _inventory;
        private readonly ILevel _level;

        #endregion

        #region Constructor ...

        /// <summary>
        /// Private, so the only way to create a Facade is BuildApplicationCore. That method has
        /// just given ComponentBuilder a fresh builder, so these registrations never collide with
        /// earlier ones. Registering the config instance lets any registered component whose
        /// constructor asks for ApplicationCoreConfig receive this same object.
        /// </summary>
        private Facade(ApplicationCoreConfig config)
        {

            /*
             *  Register all component here, so they are able to resolve.
             */

            ComponentBuilder.RegisterInstance(config);


            // InstancePerLifetimeScope on the root container gives one shared instance per
            // interface for the container's life. Each interface is resolved once below, so this
            // Facade holds exactly one of each.
            ComponentBuilder.RegisterType<Inventory.Inventory>().As<IInventory>().InstancePerLifetimeScope();
            ComponentBuilder.RegisterType<Level.Level>().As<ILevel>().InstancePerLifetimeScope();
            ComponentBuilder.RegisterType<Communication.Communication>().As<ICommunication>().InstancePerLifetimeScope();



            // Every registration must come before this call, because the built container does not
            // see anything added to the builder afterwards.
            var container = ComponentBuilder.Build();

            /*
             * Resolves all components, so the components are ready to use.
             */

            _inventory = container.Resolve<IInventory>();
            _level = container.Resolve<ILevel>();
            _communication = container.Resolve<ICommunication>();


        }

        #endregion

        #region Public Functions ...

        /// <summary>
        /// Returns whichever Facade the latest BuildApplicationCore call created.
        /// </summary>
        public static Facade Instance { get { return _instance; } }

        /// <summary>
        /// The event name is the key that links broadcasts to subscribers. A listener registered
        /// with SubscribeToEvent under the same name and argument type is what the communication
        /// component dispatches to.
        /// </summary>
        public void BroadcastEvent<T>(string eventName, T args) where T : EventArgs
        {
            _communication.BroadcastEvent(eventName, args);
        }

        public void SubscribeToEvent<T>(string eventName, Communication.Communication.EventListener<T> listenerDelegate) where T : EventArgs
        {
            _communication.SubscribeToEvent(eventName, listenerDelegate);
        }

        /// <summary>
        /// Pass the same delegate that was used in SubscribeToEvent, together with the same event
        /// name.
        /// </summary>
        public void UnSubscribeFromEvent<T>(string eventName, Communication.Communication.EventListener<T> listenerDelegate) where T : EventArgs
        {
            _communication.UnSubscribeFromEvent(eventName, listenerDelegate);
        }

        /// <summary>
        /// This explicit implementation is reached only through an IInventory reference and returns
        /// the removed item. A direct call on Facade binds to the public void RemoveItem(IItemType)
        /// instead, which drops that result.
        /// </summary>
        IItemType Inventory.IInventory.RemoveItem(IItemType item)
        {
            return _inventory.RemoveItem(item);
        }


        #endregion

        /// <summary>
        /// Calling this again builds a new container, with new component instances and a new
        /// Facade, and Instance then points to it. References to the old Facade keep its old
        /// components and whatever subscriptions were made on them.
        /// </summary>
        public static void BuildApplicationCore(ApplicationCoreConfig config)
        {
            ComponentBuilder = new ContainerBuilder();
            _instance = new Facade(config);
        }

        public void AddItem(IItemType item)
        {
            _inventory.AddItem(item);
        }

        public IItemType GetItem(string name)
        {
            return _inventory.GetItem(name);
        }

        /// <summary>
        /// The inventory decides which items match T. The facade adds no filtering or copying of
        /// its own.
        /// </summary>
        public IList<T> GetItemsOfType<T>() where T : IItemType
        {
            return _inventory.GetItemsOfType<T>();
        }

        public IDictionary<string, int> ItemTypeCounts
        {
            get { return _inventory.ItemTypeCounts; }
        }

        public IOrderedEnumerable<IItemType> Items
        {
            get { return _inventory.Items; }
        }

        /// <summary>
        /// The flag is passed through to choose whether removal notifications fire. The
        /// parameterless overload below leaves that choice to the inventory's own default.
        /// </summary>
        public void RemoveAllItemsFromInventory(bool callItemRemovedFromInventory)
        {
            _inventory.RemoveAllItemsFromInventory(callItemRemovedFromInventory);
        }

        public void RemoveAllItemsFromInventory()
        {
            _inventory.RemoveAllItemsFromInventory();
        }

        public IItemType RemoveItem(string itemName)
        {
            return _inventory.RemoveItem(itemName);
        }

        public IItemType RemoveItem(string itemName, bool callItemRemovedFromInventory)
        {
            return _inventory.RemoveItem(itemName, callItemRemovedFromInventory);
        }

        public IItemType RemoveItem(IItemType item, bool callItemRemovedFromInventory)
        {
            return _inventory.RemoveItem(item, callItemRemovedFromInventory);
        }

        public void UseItem(string name, IItemUsageArgs args)
        {
            _inventory.UseItem(name, args);
        }

        public void UseItem(IItemType item, IItemUsageArgs args)
        {
            _inventory.UseItem(item, args);
        }

        /// <summary>
        /// Discards the removed item that the inventory returns. Use the IInventory view or an
        /// overload that takes a flag to get the item back.
        /// </summary>
        public void RemoveItem(IItemType item)
        {
            _inventory.RemoveItem(item);
        }

        public IWeaponType ActiveWeapon
        {
            get { return _level.ActiveWeapon; }
        }

        /// <summary>
        /// Ammo is routed through the level component, not the inventory, even though the method
        /// names a weapon in the inventory.
        /// </summary>
        public void AddAmmoToWeapon(string weaponName, int amount)
        {
            _level.AddAmmoToWeapon(weaponName, amount);
        }

        public void AddAmmoToWeapon(IWeaponType weapon, int amount)
        {
            _level.AddAmmoToWeapon(weapon, amount);
        }

        public Transform CameraCurrentFollowTarget
        {
            get { return _level.CameraCurrentFollowTarget; }
        }

        public void CameraFollowTarget(Transform target)
        {
            _level.CameraFollowTarget(target);
        }

        /// <summary>
        /// These setters write straight through to the level, so the new camera values take effect
        /// in whatever camera logic the level holds.
        /// </summary>
        public Vector3 CameraFollowTargetDistance
        {
            get { return _level.CameraFollowTargetDistance; }
            set { _level.CameraFollowTargetDistance = value; }
        }

        public float CameraFollowingTargetDelay
        {
            get { return _level.CameraFollowingTargetDelay; }
            set { _level.CameraFollowingTargetDelay = value; }
        }

        public float CameraLookAtTargetDelay
        {
            get { return _level.CameraLookAtTargetDelay; }
            set { _level.CameraLookAtTargetDelay = value; }
        }

        public void CameraStopFollow()
        {
            _level.CameraStopFollow();
        }

        public IItemType GetItemPrefabReference(string itemName)
        {
            return _level.GetItemPrefabReference(itemName);
        }

        public void Jump(JumpArgs args)
        {
            _level.Jump(args);
        }

        public void Kill()
        {
            _level.Kill();
        }

        /// <summary>
        /// The inventory is cleared before the level loads, so items never carry over into the new
        /// level. The clear uses the parameterless overload, leaving notification behaviour to the
        /// inventory's default.
        /// </summary>
        public void LoadLevel(int numberOfLevel)
        {
            _inventory.RemoveAllItemsFromInventory();
            _level.LoadLevel(numberOfLevel);
        }

        /// <summary>
        /// Same ordering as the numeric overload: empty the inventory first, then load by name.
        /// </summary>
        public void LoadLevel(string levelName)
        {
            _inventory.RemoveAllItemsFromInventory();
            _level.LoadLevel(levelName);
        }

        public Vector3 PlayerAimPosition
        {
            get { return _level.PlayerAimPosition; }
        }

        public bool PlayerCharacterAlive
        {
            get { return _level.PlayerCharacterAlive; }
        }

        public Character PlayerCharacterInstance
        {
            get { return _level.PlayerCharacterInstance; }
        }

        public float PlayerCharacterRespawnDelay
        {
            get { return _level.PlayerCharacterRespawnDelay; }
        }

        public int PlayerLayer
        {
            get { return _level.PlayerLayer; }
        }

        public string PlayerTag
        {
            get { return _level.PlayerTag; }
        }

        public void Respawn(Vector3 position)
        {
            _level.Respawn(position);
        }

        /// <summary>
        /// Has exactly the same effect as Respawn above, since both call the level's Respawn with
        /// the given position.
        /// </summary>
        public void RespawnPlayerCharacter(Vector3 position)
        {
            _level.Respawn(position);
        }

        public void SelectNextWeapon()
        {
            _level.SelectNextWeapon();
        }

        public void SelectPreviousWeapon()
        {
            _level.SelectPreviousWeapon();
        }

        public void SelectWeapon(string weaponName)
        {
            _level.SelectWeapon(weaponName);
        }

        public void SelectWeapon(IWeaponType weapon)
        {
            _level.SelectWeapon(weapon);
        }

        public void ShakeCamera(Vector3 amount, float duration)
        {
            _level.ShakeCamera(amount, duration);
        }

        public void SpawnNewPlayerCharacter()
        {
            _level.SpawnNewPlayerCharacter();
        }

        public void SpawnNewPlayerCharacter(Vector3 position)
        {
            _level.SpawnNewPlayerCharacter(position);
        }

        public void StartMoveLeft()
        {
            _level.StartMoveLeft();
        }

        public void StartMoveLeft(float speed)
        {
            _level.StartMoveLeft(speed);
        }

        public void StartMoveRight()
        {
            _level.StartMoveRight();
        }

        public void StartMoveRight(float speed)
        {
            _level.StartMoveRight(speed);
        }

        public void StopMoving()
        {
            _level.StopMoving();
        }

        public void UseCurrentWeapon(IWeaponUsageArgs e)
        {
            _level.UseCurrentWeapon(e);
        }

        public bool WeaponContainedInInventory(string weaponName)
        {
            return _level.WeaponContainedInInventory(weaponName);
        }

        public bool WeaponContainedInInventory(IWeaponType weapon)
        {
            return _level.WeaponContainedInInventory(weapon);
        }

        /// <summary>
        /// Weapon queries are answered by the level component, not by the inventory component this
        /// class also wraps.
        /// </summary>
        public IList<IWeaponType> WeaponsInInventory
        {
            get { return _level.WeaponsInInventory; }
        }

        #region Events ...

        /// <summary>
        /// Handlers are attached to the level's own event, so removing one needs the same delegate
        /// instance. After BuildApplicationCore runs again, handlers on the old level are not
        /// carried over to the new one.
        /// </summary>
        public event DestroyedEventHandler CharacterInstanceDestroyed
        {
            add { _level.CharacterInstanceDestroyed += value; }
            remove { _level.CharacterInstanceDestroyed -= value; }
        }

        public event KilledEventHandler CharacterKilled
        {
            add { _level.CharacterKilled += value; }
            remove { _level.CharacterKilled -= value; }
        }

        public event RespawnedEventHandler CharacterRespawned
        {
            add { _level.CharacterRespawned += value; }
            remove { _level.CharacterRespawned -= value; }
        }

        #endregion

        /// <summary>
        /// Does not use the container built in the constructor and relies only on
        /// PrefabCache.Instance, so these overloads touch none of the three injected components.
        /// </summary>
        public ReusablePrefab Instantiate(ReusablePrefab prefab)
        {
            return PrefabCache.PrefabCache.Instance.Instantiate(prefab);
        }

        public ReusablePrefab Instantiate(ReusablePrefab prefab, Vector3 position)
        {
            return PrefabCache.PrefabCache.Instance.Instantiate(prefab, position);
        }

        public ReusablePrefab Instantiate(ReusablePrefab prefab, Vector3 position, Quaternion rotation)
        {
            return PrefabCache.PrefabCache.Instance.Instantiate(prefab, position, rotation);
        }
    }
}
