/*
 * Arguments for a character-destroyed event; they carry no data.
 */
using Communication;

namespace Level.Characters.Base
{
    public class CharacterInstanceDestroyedEventHandlerArgs
    {
    }
}
