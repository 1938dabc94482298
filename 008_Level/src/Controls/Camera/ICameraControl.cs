/*
 * Contract for a camera that follows a target with adjustable offset and delays, can shake, and
 * can stop following.
 */
using UnityEngine;

namespace Level.Controls.Camera
{
    public interface ICameraControl
    {
        Transform CameraCurrentFollowTarget { get; }

        Vector3 CameraFollowTargetDistance { get; set; }

        float CameraFollowingTargetDelay { get; set; }

        float CameraLookAtTargetDelay { get; set; }

        void CameraFollowTarget(Transform target);

        void ShakeCamera(Vector3 amount, float duration);

        void CameraStopFollow();
    }
}
