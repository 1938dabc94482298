namespace Inventory.Args
{
    /// <summary>
    /// Marker for the data passed to IItemType.UseItem; each item type defines what it needs,
    /// e.g. the firing state of a weapon.
    /// </summary>
    public interface IItemUsageArgs
    {
    }
}
