/*
 * Each frame, reads the player's aim position, moves it onto this object's z plane, and eases the
 * rotation toward facing along that vector. It then zeroes the local y angle.
 */
using UnityEngine;

namespace Level.Utility
{
    /// <summary>
    /// This class rotates the gameObject of the script depending on the mouse position.
    /// </summary>
    public class LookAtMousePosition : MonoBehaviour
    {
        #region Public members
        public float SmoothTime;
        #endregion

        #region Private members
        private Vector3 _helpAimedPosition;
        private Vector3 _helpLocalRotation;
        private Vector3 _helpVector;
        #endregion

        #region Instance methods

        private void LateUpdate()
        {
            _helpAimedPosition = Level.Instance.PlayerAimPosition;
            _helpAimedPosition.z = transform.position.z;
            // The vector points from the aim position toward this object. For example, an object
            // at (0,0,0) with the aim at (3,0,0) gives (-3,0,0), so forward faces away from the
            // aim.
            _helpVector = transform.position - _helpAimedPosition;

            iTween.RotateUpdate(gameObject,
                                Quaternion.LookRotation(_helpVector).eulerAngles,
                                SmoothTime);

            // This runs after the tween update, so zeroing y overrides whatever iTween applied
            // this frame.
            _helpLocalRotation = transform.localRotation.eulerAngles;
            _helpLocalRotation.y = 0;
            transform.localRotation = Quaternion.Euler(_helpLocalRotation);

        }
        #endregion
    }
}
