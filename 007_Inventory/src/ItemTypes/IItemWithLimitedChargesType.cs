namespace Inventory.ItemTypes
{
    /// <summary>
    /// Is any item that has limited charges. This means that the item can be used for example 2 times, and after that
    /// the item has to be charged OR replaced by a new one.
    /// </summary>
    interface IItemWithLimitedChargesType
    {
        /// <summary>
        /// The number of uses left before the item must be recharged or replaced.
        /// </summary>
        int RemainingCharges { get; }
    }
}
