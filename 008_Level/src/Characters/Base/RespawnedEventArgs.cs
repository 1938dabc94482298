/*
 * Delegate for handlers of a character's respawned event.
 */
using Communication;

namespace Level.Characters.Base
{
    public delegate void RespawnedEventHandler(object sender, RespawnedEventArgs args);
}
