namespace Level.Projectiles.ProjectileProperties.Base
{
    /// <summary>
    /// Marks a component that adds behaviour to a projectile through its birth, impact and death
    /// events.
    /// </summary>
    public interface IProjectileProperty
    {
    }
}
