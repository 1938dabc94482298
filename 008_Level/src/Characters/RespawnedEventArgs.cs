/*
 * Carries no data; the event only signals that a respawn happened.
 */
namespace Level.Characters
{
    public class RespawnedEventArgs 
    {
    }
}
