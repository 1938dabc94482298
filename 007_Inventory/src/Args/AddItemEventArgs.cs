/*
 * Carries the item an AddItem event asks the inventory to store.
 */
using System;
using Inventory.ItemTypes;

namespace Inventory.Args
{
    public class AddItemEventArgs : EventArgs
    {
        public AddItemEventArgs(IItemType itemToAdd)
        {
            ItemToAdd = itemToAdd;
        }

        public IItemType ItemToAdd { get; private set; }
    }
}
