using Inventory;
using Inventory.Args;
using Inventory.ItemTypes;
using Level.Items;
using Inventory.Exceptions;
using Level.Items.Base;
using PrefabCache;
using UnityEngine;

namespace Level.Items.Base
{
    /// <summary>
    /// Abstract class of items that serves as template for all items.
    /// </summary>    
    [RequireComponent(typeof(AudioSource))]
    public abstract class Item : MonoBehaviour, IItemType
    {
        #region INTERFACES
        #region IItemtype
        public bool Consumable
        {
            get { return CfgConsumable; }
        }

        public GameObject GameObjectReference
        {
            get { return gameObject; }
        }

        public string ItemName
        {
            get { return CfgItemName; }
        }

        /// <summary>
        /// This is looked up by ItemName on every access, so the result depends on CfgItemName
        /// matching a name the level knows.
        /// </summary>
        public IItemType PrefabReference
        {
            get { return Level.Instance.GetItemPrefabReference(ItemName); }            
        }

        public bool ShowInInventory
        {
            get { return CfgShowInInventory; }
        }

        public bool StackAble
        {
            get { return CfgStackAble; }
        }

        public bool UseAble
        {
            get { return CfgUseAble; }
        }

        #endregion // IItemtype
        #endregion // INTERFACES

        #region MEMBERS
        public ReusablePrefab CfgAddedToInventoryEffect;

        /// <summary>
        /// Base audio pitch.
        /// </summary>
        public float CfgAudioBasePitch = 1;

        /// <summary>
        /// Random audio pitch (value between -CfgAudioRandomPitch and CfgAudioRandomPitch is added).
        /// </summary>
        public float CfgAudioRandomPitch;

        /// <summary>
        /// True, if usage of the item leads to its removal from the inventory.
        /// </summary>
        public bool CfgConsumable;

        /// <summary>
        /// Unique name of the item that is used for identifiction purposes in inventory and level.
        /// </summary>
        public string CfgItemName;

        /// <summary>
        /// True, if the item should be visible in the inventories overview.
        /// </summary>
        public bool CfgShowInInventory;
        
        /// <summary>
        /// True, if additional identical items of this type can pile on each other inside an inventory.
        /// </summary>
        public bool CfgStackAble;

        /// <summary>
        /// True, if the item can be used to perform specfic tasks.
        /// </summary>
        public bool CfgUseAble;
        #endregion // MEMBERS

        #region METHODS

        #region COLLIDER

        /// <summary>
        /// A player collision and a player trigger lead to the same pickup. The item broadcasts
        /// "AddItem" before it deactivates itself, so listeners still see an active object while
        /// the event is handled.
        /// </summary>
        private void OnCollisionEnter(Collision col)
        {
            if(col.collider.tag == Level.Instance.PlayerTag)
            {
                Level.Instance.CommunicationComponent.BroadcastEvent("AddItem", new Inventory.Args.AddItemEventArgs(this));
                // Deactivating the whole hierarchy takes the item out of the level without
                // destroying it, so the same instance can live on as the inventory entry.
                gameObject.SetActiveRecursively(false);
            }
        }

        private void OnTriggerEnter(Collider col)
        {
            if (col.tag == Level.Instance.PlayerTag)
            {
                Level.Instance.CommunicationComponent.BroadcastEvent("AddItem", new Inventory.Args.AddItemEventArgs(this));
                gameObject.SetActiveRecursively(false);        
            }
        }

        #endregion // COLLIDER

        #region INVENTORY

        /// <summary>
        /// Subscribers are notified before the pickup effect is spawned. The effect appears at the
        /// item's current position and keeps the prefab's own rotation rather than the item's.
        /// </summary>
        public virtual void OnItemAddedToInventory()
        {
            if(ItemAddedToInventory != null)
                ItemAddedToInventory(this, new ItemAddedToInventoryEventArgs());

            if(CfgAddedToInventoryEffect)
                PrefabCache.PrefabCache.Instance.Instantiate(CfgAddedToInventoryEffect, transform.position, CfgAddedToInventoryEffect.transform.rotation);
        }

        public virtual void OnItemRemovedFromInventory()
        {
            if (ItemRemovedFromInventory != null)
                ItemRemovedFromInventory(this, new ItemRemovedFromInventoryEventArgs());
        }

        #endregion // INVENTORY

        protected void ModifyAudioSourceWithRandomPitch()
        {
            // Random.Range with float bounds returns a value in [min, max], so CfgAudioRandomPitch
            // 0.1 with base pitch 1 gives a pitch between 0.9 and 1.1. A negative
            // CfgAudioRandomPitch swaps the bounds and gives the same spread.
            audio.pitch = CfgAudioBasePitch + Random.Range(-CfgAudioRandomPitch, CfgAudioRandomPitch);
        }
        /// <summary>
        /// Uses the item. Per default items are not usable, so this throws unless overridden.
        /// </summary>
        public virtual void UseItem(IItemUsageArgs args)
        {
            // Any item that doesn't override this throws when used, even if CfgUseAble is set.
            throw new ItemIsNotUsableException(this, "This item does not override UseItem. Per default items are not usable.");
        }

        protected void ResetAudioSourcePitchToDefault()
        {
            // This clears any random offset left by ModifyAudioSourceWithRandomPitch.
            audio.pitch = CfgAudioBasePitch;
        }
        #endregion // METHODS

        #region EVENTS
        /// <summary>
        /// Called if the item is added to an inventory.
        /// </summary>
        public event ItemAddedToInventoryEventHandler ItemAddedToInventory;

        /// <summary>
        /// Called if the item is removed from an inventory.
        /// </summary>
        public event ItemRemovedFromInventoryEventHandler ItemRemovedFromInventory;

        /// <summary>
        /// EventHandler delegates for adding an exiting item to an PlayerInventory.
        /// </summary>
        /// <param name="sender">Provides the item that raised the event.</param>
        /// <param name="e">Provides information about the added item.</param>
        public delegate void ItemAddedToInventoryEventHandler(object sender, ItemAddedToInventoryEventArgs e);

        /// <summary>
        /// EventHandler delegates for removing an exiting item from an PlayerInventory.
        /// </summary>
        /// <param name="sender">Provides the item that raised the event.</param>
        /// <param name="e">Provides information about the removed item.</param>
        public delegate void ItemRemovedFromInventoryEventHandler(object sender, ItemRemovedFromInventoryEventArgs e);

        public class ItemAddedToInventoryEventArgs { }
        public class ItemRemovedFromInventoryEventArgs { }
        #endregion // EVENTS
    }
}
