/*
 * Trap that drops its object: triggering destroys the ConfigurableJoint cached in Start and turns
 * on gravity for the Rigidbody.
 */
using Level.Physics;
using Level.Traps.Base;
using UnityEngine;

namespace Level.Traps
{
    public class FallingPlatform : Trap
    {
        private ConfigurableJoint _configurableJoint;

        protected override void Start()
        {
            base.Start();
            _configurableJoint = gameObject.GetComponent<ConfigurableJoint>();
        }

        protected override void TriggerTrapEffects(GameObject objectEntered)
        {
            // The joint must already be on the object when Start runs, since it is looked up only
            // there.
            Destroy(_configurableJoint);
            this.rigidbody.useGravity = true;
        }
    }
}
