/*
 * A trap that applies CfgDamage to the entering object's HealthProperty each time its effects
 * trigger; objects without one are ignored.
 */
using DamageSystem.Args;
using DamageSystem.Base;
using DamageSystem.DamageTypes.Explosion;
using Level.Traps.Base;
using UnityEngine;

namespace Level.Traps
{
    [RequireComponent(typeof(Collider))]
    public class DamageZone : Trap
    {
        public int CfgDamage = 10;

        protected override void TriggerTrapEffects(GameObject objectEntered)
        {
            HealthProperty health = objectEntered.GetComponent<HealthProperty>();

            if (health)
            {
                health.ApplyDamage(new ApplyDamageEventArgs(CfgDamage));
            }
        }
    }
}
