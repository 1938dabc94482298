/*
 * Applies area effects around a point. Explosion pushes and damages objects in range and shakes
 * the camera for the player, while ShakeCameraEvent only shakes the camera. Both weaken their
 * effect exponentially with distance from the center.
 */
using DamageSystem.Base;
using DamageSystem.Args;

using UnityEngine;

namespace Level.Utility
{
    internal class ExplosionEffects
    {
        private const float CameraShakeDecreaseBase = 1.2f;
        private const float CameraShakeDuration = 0.35f;
        private const float ExplosionDamageDecreaseBase = 2f;

        public static void Explosion(Vector3 center, int explosionDamage, float force, float radius, float cameraShake, LayerMask affectedLayers)
        {
            // Each collider found counts on its own, so an object with several colliders in range
            // is pushed and damaged once per collider.
            Collider[] objectColliders = UnityEngine.Physics.OverlapSphere(center, radius, affectedLayers);

            foreach (Collider objectCollider in objectColliders)
            {
                // Apply the explosion force to the object the collider is attached to.
                if (objectCollider.rigidbody)
                    objectCollider.rigidbody.AddExplosionForce(force, center, radius, 0, ForceMode.Impulse);

                // Remove some health from the object, depending on how far it is away from the epicenter of the explosion.
                float objectDistance = Mathf.Abs((objectCollider.transform.position - center).magnitude);
                // The HealthProperty must sit on the same object as the collider to be found.
                HealthProperty healthProperty = objectCollider.GetComponent<HealthProperty>();
                if (healthProperty != null)
                {
                    // Damage halves per unit of distance and is truncated: 100 damage at distance
                    // 3 gives 100 / 8 = 12.5, applied as 12.
                    int damage = (int)(explosionDamage / Mathf.Pow(ExplosionDamageDecreaseBase, objectDistance));
                    healthProperty.ApplyDamage(new ApplyDamageEventArgs(damage));

                    //Want that masskamera feeling, get shaked.
                    if (objectCollider.gameObject.layer == Level.Instance.PlayerLayer)
                    {
                        // This check sits inside the health branch, so only player-layer objects
                        // with a HealthProperty cause shake. Shake shrinks by a factor of 1.2 per
                        // unit of distance, on x and y only: a shake of 1 at distance 2 becomes
                        // about 0.69.
                        Level.Instance.ShakeCamera(new Vector3(1f, 1f, 0f) * (cameraShake / Mathf.Pow(CameraShakeDecreaseBase, objectDistance)), CameraShakeDuration);
                    }
                }
            }
        }

        public static void ShakeCameraEvent(Vector3 center, float radius, float cameraShake)
        {
            // Shifting turns the layer index into a mask with only that layer's bit set, so only
            // player-layer colliders are found.
            LayerMask affectedLayers = 1 << Level.Instance.PlayerLayer;
            Collider[] objectColliders = UnityEngine.Physics.OverlapSphere(center, radius, affectedLayers);

            foreach (Collider objectCollider in objectColliders)
            {
                float objectDistance = Mathf.Abs((objectCollider.transform.position - center).magnitude);

                //Want that masskamera feeling, get shaked.
                if (objectCollider.gameObject.layer == Level.Instance.PlayerLayer)
                {
                    Level.Instance.ShakeCamera(new Vector3(1f, 1f, 0f) * (cameraShake / Mathf.Pow(CameraShakeDecreaseBase, objectDistance)), CameraShakeDuration);
                }
            }
        }
    }
}
