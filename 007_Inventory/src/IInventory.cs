using System.Collections.Generic;
using System.Linq;
using Inventory.Args;
using Inventory.ItemTypes;

namespace Inventory
{
    public interface IInventory
    {
        /// <summary>
        /// Item count per name; names with no items are absent rather than zero.
        /// </summary>
        IDictionary<string, int> ItemTypeCounts { get; }
        /// <summary>
        /// Sorted by ItemName.
        /// </summary>
        IOrderedEnumerable<IItemType> Items { get; }
        /// <summary>
        /// A non-stackable item whose name is already present is not added again.
        /// </summary>
        void AddItem(IItemType item);

        /// <summary>
        /// Uses the item if it is contained in the inventory. Performs an InventoryContentChangedEvent in the process.
        /// Throws an ItemNotContainedInInventoryException if the item is not contained in the inventory anymore.
        /// </summary>
        void UseItem(IItemType item, IItemUsageArgs args);

        /// <summary>
        /// Removes all items and performs ItemRemovedFromInventory on all items.
        /// </summary>
        void RemoveAllItemsFromInventory();

        /// <summary>
        /// Removes all items and performs ItemRemovedFromInventory on all items.
        /// Can be specified to also call ItemRemovedFromInventory of the items
        /// </summary>
        /// <param name="callItemRemovedFromInventory"></param>
        void RemoveAllItemsFromInventory(bool callItemRemovedFromInventory);

        /// <summary>
        /// Removes the item from inventory. This operation also performs OnItemRemovedFromInventory on the item
        /// </summary>
        IItemType RemoveItem(IItemType item);

        /// <summary>
        /// Can be specified to also call ItemRemovedFromInventory of the items
        /// </summary>
        /// <param name="callItemRemovedFromInventory">Whether OnItemRemovedFromInventory is called on the item</param>
        IItemType RemoveItem(IItemType item, bool callItemRemovedFromInventory);

        /// <summary>
        /// Removes the first item under the name and returns it, or null if none; a change event is
        /// broadcast either way.
        /// </summary>
        IItemType RemoveItem(string itemName, bool callItemRemovedFromInventory);

        /// <summary>
        /// Same as the overload with callItemRemovedFromInventory set to true.
        /// </summary>
        IItemType RemoveItem(string itemName);

        /// <summary>
        /// Gets the item by name or returns null if it does not exist.
        /// </summary>
        IItemType GetItem(string name);

        /// <summary>
        /// Uses the item if it is contained in the inventory. Performs an InventoryContentChangedEvent in the process.
        /// Throws an ItemNotContainedInInventoryException if the item is not contained in the inventory anymore.
        /// </summary>
        void UseItem(string name, IItemUsageArgs args);

        /// <summary>
        /// Returns an enumerable of an item subtype. Returns all items that is of an ItemType
        /// </summary>
        IList<T> GetItemsOfType<T>() where T : IItemType;
    }
}
