/*
 * Player Character that needs a HealthProperty and adds nothing at initialization.
 */
using Level.Characters.Base;
using UnityEngine;

namespace Level.Characters
{
    [RequireComponent(typeof (DamageSystem.Base.HealthProperty))]
    public class PlayerCharacter : Character

    {
        protected override void Initialize()
        {
        }
    }
}
