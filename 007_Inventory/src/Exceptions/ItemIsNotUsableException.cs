/*
 * Exception carrying the item it concerns along with the message passed to the base Exception.
 */
using System;
using Inventory.ItemTypes;

namespace Inventory.Exceptions
{
    public class ItemIsNotUsableException : Exception
    {
        public ItemIsNotUsableException(IItemType item, string message): base(message)
        {
            Item = item;

        }

        public IItemType Item { get; private set; }
    }
}
