/*
 * Delegate for handlers of a character's killed event.
 */
using Communication;

namespace Level.Characters.Base
{
    public delegate void KilledEventHandler(object sender, CharacterKilledEventHandlerArgs args);
}
