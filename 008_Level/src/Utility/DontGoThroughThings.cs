using UnityEngine;

namespace Level.Utility
{
    /// <summary>
    /// Keeps a fast rigidbody from passing through colliders between two physics steps: the path
    /// since the last step is raycast, and on a hit the body is put back onto the hit point, so
    /// the collision takes place there.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class DontGoThroughThings : MonoBehaviour
    {
        public LayerMask CfgConsideredLayers = -1;

        /// <summary>
        /// While false the body is not checked, e.g. while it waits in the prefab pool.
        /// </summary>
        public bool UpdatePosition = true;

        private Vector3 _lastPosition;

        /// <summary>
        /// Call after moving the body by hand, so the jump is not taken for a flight.
        /// </summary>
        public void ResetLastPosition()
        {
            _lastPosition = rigidbody.position;
        }

        private void Awake()
        {
            ResetLastPosition();
        }

        private void FixedUpdate()
        {
            if (!UpdatePosition)
                return;

            Vector3 movement = rigidbody.position - _lastPosition;
            RaycastHit hitInfo;

            // The body's own collider is hit where the ray reaches the current position, so it is
            // not counted.
            if (UnityEngine.Physics.Raycast(_lastPosition, movement, out hitInfo, movement.magnitude, CfgConsideredLayers)
                && hitInfo.collider != collider && !hitInfo.collider.isTrigger)
            {
                rigidbody.position = hitInfo.point;
            }

            _lastPosition = rigidbody.position;
        }
    }
}
