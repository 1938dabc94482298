using System.Collections.Generic;
using Communication;
using PrefabCache;
using UnityEngine;

namespace Level.LevelGeometry
{
    [RequireComponent(typeof(Collider))]
    public class GravityAnomaly : MonoBehaviour
    {
        /// <summary>
        /// Stores the state needed to restore a rigidbody when it leaves the zone.
        /// </summary>
        private class RigidbodyInsideZoneInformation
        {
            public RigidbodyInsideZoneInformation(ReusableParticleSystem particleSystem, float previousDrag, bool usedGravity)
            {
                ParticleSystem = particleSystem;
                PreviousDrag = previousDrag;
                UsedGravityBefore = usedGravity;
                ColliderCount = 1;
            }

            /// <summary>
            /// ParticleSystem attached to the rb
            /// </summary>
            public ReusableParticleSystem ParticleSystem { get; private set; }

            /// <summary>
            /// Stores previous drag for later use
            /// </summary>
            public float PreviousDrag { get; private set; }

            /// <summary>
            /// Stores previous used gravity flag for later use
            /// </summary>
            public bool UsedGravityBefore { get; private set; }

            /// <summary>
            /// Number of the rb's colliders currently inside the zone
            /// </summary>
            public int ColliderCount { get; set; }
        }

        /// <summary>
        /// Dictionary containing all rigidbodies currently laying inside of the zone and all needed information to restore the rigidbody state after the rb leaves the zone.
        /// </summary>
        private Dictionary<Rigidbody, RigidbodyInsideZoneInformation> _rigidbodiesInsideTheZone;

        /// <summary>
        /// All layers affected by the gravity anomaly
        /// </summary>
        public LayerMask CfgAffectedLayers;

        /// <summary>
        /// Particle system that is displayed when an GameObject is inside the anomaly to visualize that there is some circumstance affecting the object.
        /// </summary>
        public ReusableParticleSystem CfgInsideZoneEffect;

        /// <summary>
        /// Custom gravity vector to apply as force to rigidbody objects that is independent from the usual world or scene gravity.
        /// </summary>
        public Vector3 CfgGravityVectorInsideZone;

        /// <summary>
        /// Custom drag factor to have smaller air resistance ingame since normal drags are way to high to have fun ingame.
        /// </summary>
        public float CfgDragInsideZone;

        private void Start()
        {
            _rigidbodiesInsideTheZone = new Dictionary<Rigidbody, RigidbodyInsideZoneInformation>();
        }

        /// <summary>
        /// Called to add a rigidbody object to the ignore gravity zone.
        /// </summary>
        /// <param name="rb">Rigidbody to add to the neglegt gravity zone</param>
        private void AddRigidbodyToZone(Rigidbody rb)
        {
            // The original drag and gravity flag are captured before they are overridden. Each
            // rigidbody is stored as one key.
            if (_rigidbodiesInsideTheZone.ContainsKey(rb))
            {
                _rigidbodiesInsideTheZone[rb].ColliderCount++;
                return;
            }
            _rigidbodiesInsideTheZone.Add(rb, new RigidbodyInsideZoneInformation(PrefabCache.PrefabCache.Instance.Instantiate(CfgInsideZoneEffect, rb.transform.position) as ReusableParticleSystem, rb.drag, rb.useGravity));

            // World gravity is switched off; FixedUpdate applies the zone's own vector instead.
            rb.useGravity = false;
            rb.drag = CfgDragInsideZone;
        }

        /// <summary>
        /// Called to remove a rigidbody object from the ignore gravity zone.
        /// </summary>
        /// <param name="rb">Rigidbody to remove from the neglegt gravity zone</param>
        private void RemoveRigidbodyFromZone(Rigidbody rb)
        {
            if (rb)
            {
                // Only tracked bodies have their drag and gravity restored.
                if (_rigidbodiesInsideTheZone.ContainsKey(rb))
                {
                    if (--_rigidbodiesInsideTheZone[rb].ColliderCount > 0)
                        return;
                    rb.useGravity = _rigidbodiesInsideTheZone[rb].UsedGravityBefore;
                    rb.drag = _rigidbodiesInsideTheZone[rb].PreviousDrag;

                    _rigidbodiesInsideTheZone[rb].ParticleSystem.Stop();
                    _rigidbodiesInsideTheZone.Remove(rb);
                }
            }
            else
            {
                _rigidbodiesInsideTheZone[rb].ParticleSystem.Stop();
                _rigidbodiesInsideTheZone.Remove(rb);
            }
        }

        private void LateUpdate()
        {
            // The list is created only when needed, and removal waits until after the loop because
            // the dictionary cannot change during enumeration.
            List<Rigidbody> removedRigidBodies = null;

            foreach (var rigidbodyParticleSystem in _rigidbodiesInsideTheZone)
            {
                // Destroyed or deactivated bodies get no exit trigger, so they are removed here.
                if (!rigidbodyParticleSystem.Key || !rigidbodyParticleSystem.Key.gameObject.active)
                {
                    if (removedRigidBodies == null)
                        removedRigidBodies = new List<Rigidbody>();

                    removedRigidBodies.Add(rigidbodyParticleSystem.Key);
                }
                else
                    rigidbodyParticleSystem.Value.ParticleSystem.transform.position = rigidbodyParticleSystem.Key.transform.position;
            }

            if (removedRigidBodies != null)
            {
                foreach (Rigidbody rigidbody in removedRigidBodies)
                {
                    _rigidbodiesInsideTheZone[rigidbody].ColliderCount = 1;
                    RemoveRigidbodyFromZone(rigidbody);
                }
            }
        }

        /// <summary>
        /// Adds the custom gravity force to each rigidbody inside the zone
        /// </summary>
        private void FixedUpdate()
        {
            foreach (var entry in _rigidbodiesInsideTheZone)
            {
                if (entry.Key)
                {
                    // Acceleration mode ignores mass, so every body gets the same change in
                    // velocity.
                    entry.Key.AddForce(CfgGravityVectorInsideZone, ForceMode.Acceleration);
                }
            }
        }

        private void OnTriggerEnter(Collider col)
        {
            // Only bodies with a rigidbody on an affected layer are tracked.
            if ((1 << col.gameObject.layer & (int)CfgAffectedLayers) > 0 && col.rigidbody)
            {
                AddRigidbodyToZone(col.rigidbody);
            }
        }

        private void OnTriggerExit(Collider col)
        {
            if ((1 << col.gameObject.layer & (int) CfgAffectedLayers) > 0 && col.rigidbody)
            {
                RemoveRigidbodyFromZone(col.rigidbody);
            }
        }
    }
}
