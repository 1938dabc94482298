/*
 * A singleton camera rig that follows a target Transform with iTween easing and can shake its
 * child camera. Callers set a follow target and an offset. LateUpdate then eases the rig toward
 * the target position plus the offset, turns it toward the target, and clamps each euler angle to
 * CfgMaxLookAtRotation. ShakeCamera shakes the child Camera's local position, and the child's
 * initial local pose is restored when a shake completes. Awake builds the hashtables that the
 * delay setter and ShakeCamera use, so it must run before either.
 */
using System.Collections;
using Level.Utility;
using UnityEngine;

namespace Level.Controls.Camera
{
    public class CameraControl : MonoBehaviour, ICameraControl
    {
        #region Static members
        private static ICameraControl _instance;
        #endregion

        #region Static properties
        /// <summary>
        /// Lazily instantiates the camera setup prefab on first access, and again once the camera
        /// was destroyed (e.g. by a level load); the component may sit on the root or on a child.
        /// </summary>
        internal static ICameraControl Instance
        {
            get
            {
                // The cast together with Unity's bool check treats a destroyed component as
                // missing, so a fresh rig is instantiated.
                if (!(_instance as CameraControl))
                {
                    GameObject cameraObject = Instantiate(Level.Instance.CameraSetupPrefab) as GameObject;
                    _instance = cameraObject.GetComponent<CameraControl>();

                    if (_instance == null)
                        _instance = cameraObject.GetComponentInChildren<CameraControl>();
                }

                return _instance;
            }
        }
        #endregion

        #region Private members
        private UnityEngine.Camera _cameraComponent;
        private Vector3 _cameraComponentInitialPosition;
        private Quaternion _cameraComponentInitialRotation;
        private float _cameraFollowingtargetDelay;
        private bool _lookAtVectorAdjusted;
        private Vector3 _tempLookAtVector;

        /// <summary>
        /// These are reused iTween argument tables; the code overwrites single entries instead of
        /// building new tables.
        /// </summary>
        private Hashtable _ht_iTweenMoveUpdate;
        private Hashtable _ht_iTweenShake;
        #endregion

        #region Public properties and members
        public Transform CameraCurrentFollowTarget { get; private set; }

        public void CameraFollowTarget(Transform target)
        {
            CameraCurrentFollowTarget = target;
        }

        public Vector3 CameraFollowTargetDistance { get; set; }

        public float CameraFollowingTargetDelay
        {
            get { return _cameraFollowingtargetDelay; }
            set
            {
                _cameraFollowingtargetDelay = value;
                // Keeps the move tween's duration equal to the follow delay.
                _ht_iTweenMoveUpdate["time"] = value;
            }
        }

        public float CameraLookAtTargetDelay { get; set; }

        public Vector3 CfgMaxLookAtRotation;

        public void CameraStopFollow()
        {
            CameraCurrentFollowTarget = null;
        }

        public void ShakeCamera(Vector3 amount, float duration)
        {
            // Only a stronger shake replaces the running one. For example, a new magnitude of 0.3
            // is ignored while a 0.5 shake runs, and any non-zero shake starts when idle because
            // "amount" is then zero.
            if (amount.magnitude > ((Vector3)_ht_iTweenShake["amount"]).magnitude)
            {
                StartCoroutine(StartNewCameraShake(amount, duration));
            }
        }
        #endregion

        #region Instance methods
        private void Awake()
        {
            // Assigning here lets a rig that already sits in the scene serve as the instance, so
            // the Instance getter does not create another.
            _instance = this;
            _cameraComponent = gameObject.GetComponentInChildren<UnityEngine.Camera>();
            _cameraComponentInitialPosition = _cameraComponent.transform.localPosition;
            _cameraComponentInitialRotation = _cameraComponent.transform.localRotation;

            _ht_iTweenShake = iTween.Hash("amount", Vector3.zero,
                                          "time", null,
                                          "islocal", true,
                                          "oncompletetarget", gameObject,
                                          "oncomplete", "ShakeAnimationComplete");

            // "time" takes the delay as it stands at Awake; later changes arrive through the
            // property setter.
            _ht_iTweenMoveUpdate = iTween.Hash("position", null,
                                               "time", CameraFollowingTargetDelay);
        }

        private void LateUpdate()
        {
            // Unity's bool check also catches a destroyed target, which clears the follow target
            // and stops following.
            if (!CameraCurrentFollowTarget || CameraCurrentFollowTarget == null)
            {
                CameraCurrentFollowTarget = null;
                return;
            }

            _ht_iTweenMoveUpdate["position"] = CameraCurrentFollowTarget.position + CameraFollowTargetDistance;
            iTween.MoveUpdate(gameObject, _ht_iTweenMoveUpdate);
            iTween.LookUpdate(gameObject, CameraCurrentFollowTarget.position, CameraLookAtTargetDelay);

            // Euler angles come back in the range 0 to 360. Values below 180 count as a positive
            // tilt and values above 180 as a negative one.
            _tempLookAtVector = transform.rotation.eulerAngles;
            _lookAtVectorAdjusted = false;
            #region CameraRotationTest
            // For example, with a limit x of 30, an x of 50 is clamped to 30, and an x of 300
            // (that is, -60) is below 330 and is clamped to -30.
            if (transform.rotation.eulerAngles.x > CfgMaxLookAtRotation.x &&
                transform.eulerAngles.x < 180)
            {
                _tempLookAtVector.x = CfgMaxLookAtRotation.x;
                _lookAtVectorAdjusted = true;
            }
            else if (transform.rotation.eulerAngles.x < (360 - CfgMaxLookAtRotation.x) &&
                     transform.eulerAngles.x > 180)
            {
                _tempLookAtVector.x = -CfgMaxLookAtRotation.x;
                _lookAtVectorAdjusted = true;
            }

            if (transform.rotation.eulerAngles.y > CfgMaxLookAtRotation.y &&
               transform.eulerAngles.y < 180)
            {
                _tempLookAtVector.y = CfgMaxLookAtRotation.y;
                _lookAtVectorAdjusted = true;
            }
            else if (transform.rotation.eulerAngles.y < (360 - CfgMaxLookAtRotation.y) &&
                     transform.eulerAngles.y > 180)
            {
                _tempLookAtVector.y = -CfgMaxLookAtRotation.y;
                _lookAtVectorAdjusted = true;
            }

            if (transform.rotation.eulerAngles.z > CfgMaxLookAtRotation.z &&
                transform.eulerAngles.z < 180)
            {
                _tempLookAtVector.z = CfgMaxLookAtRotation.z;
                _lookAtVectorAdjusted = true;
            }
            else if (transform.rotation.eulerAngles.z < (360 - CfgMaxLookAtRotation.z) &&
                     transform.eulerAngles.z > 180)
            {
                _tempLookAtVector.z = -CfgMaxLookAtRotation.z;
                _lookAtVectorAdjusted = true;
            }

			// The rotation is rewritten only when some axis was clamped, so otherwise iTween's
			// result stands.
			if(_lookAtVectorAdjusted)
			{
                transform.rotation = Quaternion.Euler(_tempLookAtVector);
			}
            #endregion
        }

        private void ShakeAnimationComplete()
        {
            _cameraComponent.transform.localPosition = _cameraComponentInitialPosition;
            _cameraComponent.transform.localRotation = _cameraComponentInitialRotation;
            // Resetting the amount lets the next shake of any strength start.
            _ht_iTweenShake["amount"] = Vector3.zero;
        }

        private IEnumerator StartNewCameraShake(Vector3 amount, float duration)
        {
            // Tweens on the camera child are stopped first. The new shake starts after a 0.01 s
            // wait, and its amount is stored so that ShakeCamera compares against it.
            iTween.Stop(_cameraComponent.gameObject);
            yield return new WaitForSeconds(0.01f);

            _ht_iTweenShake["amount"] = amount;
            _ht_iTweenShake["time"] = duration;
            iTween.ShakePosition(_cameraComponent.gameObject, _ht_iTweenShake);
        }
        #endregion
    }
}
