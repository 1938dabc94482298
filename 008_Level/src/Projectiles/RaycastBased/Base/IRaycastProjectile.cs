/*
 * Contract for a raycast projectile: its damage, impact force and velocity, and setup from a
 * destination and the raycast hit.
 */
using UnityEngine;

namespace Level.Projectiles.RaycastBased.Base
{
    public interface IRaycastProjectile
    {
        int ProjectileDamage { get; }

        float ProjectileImpactForce { get; }

        float ProjectileVelocity { get; }

        void InitializeProjectile(Vector3 destination, RaycastHit hitInfo);
    }
}
