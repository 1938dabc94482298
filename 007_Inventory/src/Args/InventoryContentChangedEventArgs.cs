/*
 * Empty payload the inventory broadcasts with its InventoryContentChanged event.
 */
using System;

namespace Inventory.Args
{
    public class InventoryContentChangedEventArgs: EventArgs
    {
        public InventoryContentChangedEventArgs()
        {
            
        }
    }
}
