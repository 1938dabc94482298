using Inventory.Args;
using UnityEngine;

namespace Inventory.ItemTypes
{
    /// <summary>
    /// Defines required properties and functions of an item that can be stored in an inventory.
    /// </summary>
    public interface IItemType
    {
        /// <summary>
        /// Specifies if the item should be added multiple times to the inventory
        /// </summary>
        bool StackAble { get; }

        /// <summary>
        /// Specifies if this item is displayed in the inventory
        /// </summary>
        bool ShowInInventory { get; }

        /// <summary>
        /// Reference to the prefab of this item
        /// </summary>
        IItemType PrefabReference { get; }

        /// <summary>
        /// Reference to the gameobject instance.
        /// </summary>
        GameObject GameObjectReference { get; }

        /// <summary>
        /// Is the item usable? Items like keys are mostly not usable directly.
        /// </summary>
        bool UseAble { get; }

        /// <summary>
        /// Can be consumed to remain in the inventory if not.
        /// </summary>
        bool Consumable { get; }

        /// <summary>
        /// Name of the item which is also used to display the item in the inventory.
        /// </summary>
        string ItemName { get; }

        /// <summary>
        /// This function is used to get notified when the item has been added to the inventory.
        /// </summary>
        void OnItemAddedToInventory();

        /// <summary>
        /// This function is used to get notified when the item has been removed from the inventory.
        /// </summary>
        void OnItemRemovedFromInventory();

        /// <summary>
        /// This function is used to consume that item. Pass on all user required data via the args paramater.
        /// </summary>
        void UseItem(IItemUsageArgs args);
    }
}
