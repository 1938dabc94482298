// Namespaces of the projectile and explosion damage types, imported by the projectile,
// grenade and damage zone scripts; no damage type is declared in them yet.
namespace DamageSystem.DamageTypes.Projectiles
{
}

namespace DamageSystem.DamageTypes.Explosion
{
}
