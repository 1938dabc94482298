/*
 * Concrete item with no added behaviour; everything comes from Item.
 */
using Level.Items.Base;

namespace Level.Items.Keys.Base
{
    public class Key : Item
    {
    }
}
