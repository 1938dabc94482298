/*
 * An argument class that carries no data.
 */
namespace Level.Characters.Base
{
    public class CharacterKilledEventHandlerArgs
    {

    }
}
