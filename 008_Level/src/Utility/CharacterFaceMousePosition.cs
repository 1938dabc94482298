/*
 * Turns the object to face the level's aim position by easing its yaw toward -90 or 90 degrees on
 * every physics step.
 */
using UnityEngine;

namespace Level.Utility
{
    public class CharacterFaceMousePosition : MonoBehaviour
    {
        private const float TurnTime = 1f;

        private enum AimingDirection
        {
            Left,
            Right
        }

        private void FixedUpdate()
        {
            if (GetAimingDirectionX() == AimingDirection.Right)
                iTween.RotateUpdate(gameObject, new Vector3(0, -90, 0), TurnTime);
            else
                iTween.RotateUpdate(gameObject, new Vector3(0, 90, 0), TurnTime);
        }

        private AimingDirection GetAimingDirectionX()
        {
            // Equal x counts as Right, since only a strictly greater own x returns Left.
            if (transform.position.x > Level.Instance.PlayerAimPosition.x)
            {
                return AimingDirection.Left;
            }
            return AimingDirection.Right;
        }
    }
}
