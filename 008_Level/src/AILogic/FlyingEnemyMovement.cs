/*
 * Steers a flying enemy's Rigidbody on every physics step. It accelerates the body toward Target,
 * but when a sphere cast toward Target hits something on CfgCollisionCheckLayers, it casts in
 * eight fixed directions and pushes away from the hits instead. With no Target it only pushes
 * away. CheckPossibleSorroundingCollisions fills _raycastHits and CalculateAvoidanceVector reads
 * it, so the check must run first in the same step. Each step ends by capping speed, and
 * LateUpdate turns the enemy toward Target horizontally.
 */
using System.Collections.Generic;
using System.Linq;
using Level.Characters;
using Level.Items;
using Level.Items.Weapons;
using Level.Projectiles.RaycastBased;
using Level.Traps.Base;
using UnityEngine;

namespace Level.AILogic
{
    [RequireComponent(typeof(Rigidbody))]
    public class FlyingEnemyMovement : MonoBehaviour
    {
        public float CfgCollisionCheckDistance = 5f;

        public float CfgCollisionCheckSpherecastRadius = 3f;

        /// <summary>
        /// Only apply are parts of the scene that the enemies have to mask/care about.
        /// </summary>
        public LayerMask CfgCollisionCheckLayers;

        public float CfgMaxAvoidanceForce;

        public float CfgMaxVelocity;

        /// <summary>
        /// Inside this distance no pull is applied and TargetReached is raised instead.
        /// </summary>
        public float CfgMinDistanceToTarget = 1;

        public Transform Target { get; set; }

        private Dictionary<Vector3, RaycastHit> _raycastHits;

        private void Awake()
        {
            _raycastHits = new Dictionary<Vector3, RaycastHit>();
            
            // The eight probe directions all lie in the world XY plane and none points along Z;
            // the diagonal keys have length about 1.41, so their push is larger by that factor.
            _raycastHits.Add(Vector3.right, new RaycastHit());
            _raycastHits.Add(Vector3.right + Vector3.up, new RaycastHit());
            _raycastHits.Add(Vector3.right - Vector3.up, new RaycastHit());

            _raycastHits.Add(-Vector3.right, new RaycastHit());
            _raycastHits.Add(-Vector3.right + Vector3.up, new RaycastHit());
            _raycastHits.Add(-Vector3.right - Vector3.up, new RaycastHit());

            _raycastHits.Add(Vector3.up, new RaycastHit());
            _raycastHits.Add(-Vector3.up, new RaycastHit());
        }

        private Vector3 CalculateAvoidanceVector()
        {
            var avoidanceVector = Vector3.zero;

            foreach (var raycastHitKeyValuePair in _raycastHits)
            {
                var raycastHit = raycastHitKeyValuePair.Value;

                if (raycastHit.collider != null)
                {
                    // The push points away from the probe direction and shrinks with hit distance,
                    // capped at CfgMaxAvoidanceForce: with a maximum of 10, a hit at 2 gives 5 and
                    // a hit at 0.5 gives 20, clamped to 10; a distance of 0 gives infinity, also
                    // clamped to 10.
                    avoidanceVector += -raycastHitKeyValuePair.Key * Mathf.Clamp(CfgMaxAvoidanceForce / raycastHitKeyValuePair.Value.distance, 0, CfgMaxAvoidanceForce);
                }
            }

            return avoidanceVector;
        }

        private bool CheckPossibleCollisionInDirectionToTarget(out RaycastHit possibleCollision)
        {
            var directionToTarget = (Target.position - transform.position).normalized;
            // With Target 12 away and a check distance of 5, only the first 5 units are tested; a
            // closer Target shortens the cast so obstacles beyond it are ignored.
            var distanceToTarget = Mathf.Min((Target.position - transform.position).magnitude, CfgCollisionCheckDistance);

            return UnityEngine.Physics.SphereCast(transform.position, CfgCollisionCheckSpherecastRadius, directionToTarget, out possibleCollision, distanceToTarget, CfgCollisionCheckLayers);
        }

        private void CheckPossibleSorroundingCollisions()
        {
            RaycastHit r;
            // Copying the keys lets the loop write into _raycastHits without enumerating that same
            // dictionary.
            var keyEnumeration = new List<Vector3>(_raycastHits.Keys);
            
            foreach (var direction in keyEnumeration)
            {
                UnityEngine.Physics.SphereCast(transform.position, CfgCollisionCheckSpherecastRadius, direction, out r, CfgCollisionCheckDistance, CfgCollisionCheckLayers);

                _raycastHits[direction] = r;
            }
        }

        private void EnforceMaxVelocity()
        {
            var velocity = rigidbody.velocity;
            var velocityMagnitude = velocity.magnitude;

            if (velocityMagnitude > CfgMaxVelocity)
            {
                // A maximum of 4 turns a velocity of (3, 4, 0), length 5, into (2.4, 3.2, 0),
                // keeping its direction.
                rigidbody.velocity = rigidbody.velocity.normalized * CfgMaxVelocity;
            }
        }

        private void FixedUpdate()
        {
            if (Target != null)
            {
                RaycastHit hitInfo;

                // While the path to Target is blocked, no pull toward Target is applied in this
                // step.
                if (CheckPossibleCollisionInDirectionToTarget(out hitInfo))
                {
                    CheckPossibleSorroundingCollisions();

                    rigidbody.AddForce(CalculateAvoidanceVector(), ForceMode.Acceleration);
                }
                else
                {
                    var distanceToTarget = Target.position - transform.position;

                    if (distanceToTarget.magnitude > CfgMinDistanceToTarget)
                    {
                        rigidbody.AddForce((Target.position - transform.position).normalized * CfgMaxAvoidanceForce, ForceMode.Acceleration);
                    }
                    else
                    {
                        // Raised on every physics step while the enemy stays within range, not
                        // just once.
                        if (TargetReached != null)
                        {
                            TargetReached(this, new TargetReachedEventHandlerArgs());
                        }
                    }
                }
            }
            else
            {
                CheckPossibleSorroundingCollisions();

                rigidbody.AddForce(CalculateAvoidanceVector(), ForceMode.Acceleration);
            }

            EnforceMaxVelocity();
        }

        private void LateUpdate()
        {
            if (Target == null || !gameObject.active)
            {
                return;
            }

            var lookTarget = Target.position;
            // Setting the point to this object's height keeps the look direction horizontal, so
            // the enemy does not pitch.
            lookTarget.y = transform.position.y;

            iTween.LookUpdate(gameObject, lookTarget, 6);
        }

        #region Nested type: TargetReachedEventHandler

        internal delegate void TargetReachedEventHandler(object sender, TargetReachedEventHandlerArgs args);

        internal class TargetReachedEventHandlerArgs
        {
        }

        #endregion

        internal event TargetReachedEventHandler TargetReached;
    }
}
