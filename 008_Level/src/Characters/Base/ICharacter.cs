/*
 * Defines the commands a character takes: jump, kill, respawn at a position, and move left or
 * right at a default or given speed. It also declares the events raised when the character is
 * destroyed, killed or respawned.
 */
using Level.Controls.Aiming;
using Level.Controls.Camera;
using Level.Controls.Weapons;
using UnityEngine;

namespace Level.Characters.Base
{
    public delegate void DestroyedEventHandler(object sender, CharacterInstanceDestroyedEventHandlerArgs args);
    
    public interface ICharacter
    {
        void Jump(JumpArgs args);

        void Kill();

        void Respawn(Vector3 position);

        void StartMoveLeft();

        void StartMoveLeft(float speed);

        void StartMoveRight();

        void StartMoveRight(float speed);

        void StopMoving();
        
        event DestroyedEventHandler CharacterInstanceDestroyed;

        event KilledEventHandler CharacterKilled;

        event RespawnedEventHandler CharacterRespawned;
    }
}
