/*
 * Thrown by Inventory.UseItem when the requested item is not stored.
 */
using System;

namespace Inventory.Exceptions
{
    public class ItemNotContainedInInventoryException : Exception
    {
        public ItemNotContainedInInventoryException(string message): base(message)
        {
        }
    }
}
