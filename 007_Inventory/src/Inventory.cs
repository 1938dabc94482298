/*
 * Keeps items in lists grouped by ItemName and supports adding, removing, using and querying them.
 * Each AddItem or RemoveItem call broadcasts InventoryContentChanged through the communication
 * object and marks the cached sorted Items view stale, so the next read rebuilds it. Items can
 * also arrive as AddItem events, which the constructor subscribes to. Using a consumable and
 * removing all items both go through the RemoveItem overloads, which drop a name's key once its
 * list is empty and can notify the removed item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Communication;
using Inventory.Args;
using Inventory.Exceptions;
using Inventory.ItemTypes;
using UnityAdapter.Args;

namespace Inventory
{
    public class Inventory : IInventory
    {
        private readonly ICommunication _communication;
        /// <summary>
        /// A key exists only while its list holds at least one item, because removals delete keys
        /// whose lists become empty.
        /// </summary>
        private readonly Dictionary<string, IList<IItemType>> _inventoryDict;
        private IOrderedEnumerable<IItemType> _orderedItems;

        /// <summary>
        /// Starts true so the first read of Items builds the cache.
        /// </summary>
        private bool _itemsChanged = true;

        public Inventory(ICommunication communication, ApplicationCoreConfig config)
        {
            _inventoryDict = new Dictionary<string, IList<IItemType>>();
            _communication = communication;
            // Routes every "AddItem" event carrying AddItemEventArgs into AddItem through
            // AddItemToInventoryListener.
            _communication.SubscribeToEvent<AddItemEventArgs>("AddItem", AddItemToInventoryListener);
        }

        public IDictionary<string, int> ItemTypeCounts
        {
            get
            {
                // Returns a fresh snapshot, so changing it does not affect the inventory; for
                // example, three stacked "Potion" items give {"Potion": 3}.
                var returnDict = new Dictionary<string, int>();

                foreach (var itemType in _inventoryDict)
                {
                    returnDict[itemType.Key] = itemType.Value.Count;
                }

                return returnDict;
            }
        }

        public IOrderedEnumerable<IItemType> Items
        {
            get
            {
                if (_itemsChanged)
                {
                    _itemsChanged = false;
                    // The view sorts this flattened copy, so later changes to _inventoryDict do
                    // not alter a view already handed out; items with the same name keep their
                    // insertion order because OrderBy is stable.
                    var itemList = new List<IItemType>();
                    foreach (var items in _inventoryDict)
                    {
                        itemList.AddRange(items.Value);
                    }

                    _orderedItems = itemList.OrderBy(x => x.ItemName);
                }

                return _orderedItems;
            }
        }

        #region Interface Implementation

        public void AddItem(IItemType item)
        {
            // A stackable item with a known name joins that name's list, while a non-stackable one
            // with a known name is not stored, though the change event and OnItemAddedToInventory
            // below still run.
            if (_inventoryDict.ContainsKey(item.ItemName))
            {
                if (item.StackAble)
                {
                    _inventoryDict[item.ItemName].Add(item);
                }
            }
            else
            {
                _inventoryDict[item.ItemName] = new List<IItemType> {item};
            }

            InventoryContentChanged();

            item.OnItemAddedToInventory();
        }

        public void RemoveAllItemsFromInventory(bool callItemRemovedFromInventory)
        {
            // Items is a sorted copy, so deleting entries from _inventoryDict inside this loop
            // does not disturb the enumeration; each removal broadcasts its own change event.
            foreach (var item in Items)
            {
                RemoveItem(item, callItemRemovedFromInventory);
            }

            _inventoryDict.Clear();
        }

        public void RemoveAllItemsFromInventory()
        {
            RemoveAllItemsFromInventory(true);
        }

        public IItemType RemoveItem(string itemName)
        {
            return RemoveItem(itemName, true);
        }

        public IItemType RemoveItem(string itemName, bool callItemRemovedFromInventory)
        {
            IItemType itemToRemove = null;

            if (_inventoryDict.ContainsKey(itemName))
            {
                // Takes the first, oldest item stored under the name; the list cannot be empty
                // here because empty lists lose their key.
                itemToRemove = _inventoryDict[itemName].DefaultIfEmpty(null).FirstOrDefault();
            }

            if (itemToRemove != null)
            {
                _inventoryDict[itemName].Remove(itemToRemove);

                // Dropping the key keeps ContainsKey, GetItem and ItemTypeCounts from reporting a
                // name with zero items.
                if (_inventoryDict[itemName].Count == 0)
                {
                    _inventoryDict.Remove(itemName);
                }

                if (callItemRemovedFromInventory)
                {
                    itemToRemove.OnItemRemovedFromInventory();
                }
            }

            // Broadcasts even when nothing matched, in which case null is returned.
            InventoryContentChanged();

            return itemToRemove;
        }

        public IItemType RemoveItem(IItemType item)
        {
            return RemoveItem(item, true);
        }

        public IItemType RemoveItem(IItemType item, bool callItemRemovedFromInventory)
        {
            IItemType itemToRemove = null;

            if (_inventoryDict.ContainsKey(item.ItemName))
            {
                // Matches the exact instance by reference rather than by name, so other stacked
                // items with the same name stay in place.
                itemToRemove = _inventoryDict[item.ItemName].DefaultIfEmpty(null).SingleOrDefault(x => x == item);
            }

            if (itemToRemove != null)
            {
                _inventoryDict[item.ItemName].Remove(item);

                if (_inventoryDict[item.ItemName].Count == 0)
                {
                    _inventoryDict.Remove(item.ItemName);
                }

                if (callItemRemovedFromInventory)
                {
                    itemToRemove.OnItemRemovedFromInventory();
                }
            }

            InventoryContentChanged();

            return itemToRemove;
        }

        public void UseItem(string name, IItemUsageArgs args)
        {
            // Uses the first item stored under the name; a consumable is used while still stored,
            // then removed, which also calls its OnItemRemovedFromInventory.
            var item = GetItem(name);
            if (item != null)
            {
                item.UseItem(args);

                if (item.Consumable)
                {
                    RemoveItem(item);
                }
            }
            else
            {
                throw new ItemNotContainedInInventoryException(string.Format("The item with the specified name {0} is not contained in the inventory.", name));
            }
        }

        public void UseItem(IItemType item, IItemUsageArgs args)
        {
            // Requires both the name key and this exact instance in that name's list.
            if (!IsItemContainedInInventory(item))
            {
                throw new ItemNotContainedInInventoryException(string.Format("The item {0} is not contained in the inventory.", item));
            }

            item.UseItem(args);

            if (item.Consumable)
            {
                RemoveItem(item);
            }
        }

        #endregion

        private void AddItemToInventoryListener(AddItemEventArgs e)
        {
            AddItem(e.ItemToAdd);
        }

        private void InventoryContentChanged()
        {
            // Only marks the cache stale, and Items rebuilds it on the next read.
            _itemsChanged = true;
            _communication.BroadcastEvent("InventoryContentChanged", new InventoryContentChangedEventArgs());
        }

        private bool IsItemContainedInInventory(IItemType item)
        {
            return _inventoryDict.ContainsKey(item.ItemName) && _inventoryDict[item.ItemName].Contains(item);
        }

        public IItemType GetItem(string name)
        {
            if (_inventoryDict.ContainsKey(name))
            {
                return _inventoryDict[name].DefaultIfEmpty(null).FirstOrDefault();
            }
            return null;
        }

        public IList<T> GetItemsOfType<T>() where T : IItemType
        {
            // Flattens all name lists and keeps items whose runtime type is T in a new list, for
            // example only the weapons when T is IWeaponType.
            return _inventoryDict.Values.SelectMany(x => x).OfType<T>().ToList();
        }
    }
}
