/*
 * Moves an entering rigidbody on an affected layer to the paired portal. Its speed is kept, but it
 * is sent out along the exit portal's local right axis. Both portals play their effect and lock
 * for one second, so the destination's own trigger does not send the object straight back. Each
 * player teleport is wrapped in a begin and an end broadcast.
 */
using Communication;
using UnityEngine;

namespace Level.LevelGeometry
{
    [RequireComponent(typeof(Collider))]
    public class Portal : MonoBehaviour
    {
        private const float TeleportCooldown = 1.0f;

        public LayerMask CfgAffectedLayers;
        public Portal CfgCorrespondingPortal;
        public PrefabCache.ReusablePrefab CfgTeleportEffect;

        private bool _readyForTeleporting = true;

        private void OnTriggerEnter(Collider col)
        {
            if (!_readyForTeleporting)
                return;

            // The bit test accepts only colliders whose layer is set in CfgAffectedLayers; without
            // a partner portal or a rigidbody the collider is ignored.
            if(((int)CfgAffectedLayers & 1 << col.gameObject.layer) > 0 && CfgCorrespondingPortal && col.rigidbody)
            {
                Rigidbody rb = col.rigidbody;
                
                float savedVelocity = rb.velocity.magnitude;

                if (rb.gameObject.layer == Level.Instance.PlayerLayer)
                {
                    Level.Instance.CommunicationComponent.BroadcastEvent("PlayerBeginTeleport", new TeleportObjectEventArgs(rb.gameObject, this));
                }

                ExecuteTeleportEffects();
                // Locking the partner before the body is moved is what makes its trigger return
                // early when the body arrives.
                CfgCorrespondingPortal.ExecuteTeleportEffects();

                rb.position = CfgCorrespondingPortal.transform.position;
                rb.velocity = CfgCorrespondingPortal.transform.TransformDirection(Vector3.right) * savedVelocity;  //Velocity does never change, but the direction in witch the entity is ejected from the portal


                if (rb.gameObject.layer == Level.Instance.PlayerLayer)
                {
                    Level.Instance.CommunicationComponent.BroadcastEvent("PlayerEndTeleport", new TeleportObjectEventArgs(rb.gameObject, this));
                }
            }
        }

        /// <summary>
        /// Executes the teleport effect
        /// </summary>
        public void ExecuteTeleportEffects()
        {
            if (!_readyForTeleporting)
                return;

            _readyForTeleporting = false;

            if (CfgTeleportEffect)
            {
                PrefabCache.PrefabCache.Instance.Instantiate(CfgTeleportEffect, transform.position, transform.rotation);
            }

            // SetPortalReady is invoked by its name as a string, so renaming the method breaks the
            // cooldown.
            Invoke("SetPortalReady", TeleportCooldown);
        }

        private void SetPortalReady()
        {
            _readyForTeleporting = true;
        }
    }
}
