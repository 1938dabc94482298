/*
 * Exposes the player's aim position as a read-only Vector3.
 */
using DamageSystem;
using UnityEngine;

namespace Level.Controls.Aiming
{
    public interface IMouseAim
    {
        Vector3 PlayerAimPosition { get; }
    }
}
