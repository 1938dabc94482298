/*
 * Delegate for handlers of a link-destroyed event.
 */
using Communication;

namespace Level.Physics
{
    public delegate void LinkDestroyedEventHandler(object sender, LinkDestroyedEventHandlerArgs args);
}
