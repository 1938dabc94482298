/*
 * Gathers what a level offers into one interface: the character, weapon, mouse-aim and camera
 * contracts it extends, plus player state, item prefab lookup by name, loading a level by number
 * or name, and spawning or respawning the player character.
 */
using UnityEngine;
using Level.Characters;
using Level.Characters.Base;
using Level.Controls.Aiming;
using Level.Controls.Camera;
using Level.Controls.Weapons;
using Inventory.ItemTypes;

namespace Level 
{
    public interface ILevel: ICharacter, IWeaponControls, IMouseAim, ICameraControl
    {
        bool PlayerCharacterAlive { get; }
        
        Character PlayerCharacterInstance { get; }

        float PlayerCharacterRespawnDelay { get; }

        int PlayerLayer { get; }

        string PlayerTag { get; }


        IItemType GetItemPrefabReference(string itemName);

        void LoadLevel(int numberOfLevel);

        void LoadLevel(string levelName);

        void RespawnPlayerCharacter(Vector3 position);

        void SpawnNewPlayerCharacter();

        void SpawnNewPlayerCharacter(Vector3 position);
    }
}
