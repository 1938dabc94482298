/*
 * Opens a double door when the player's layer enters its trigger while the inventory holds the
 * item named CfgNeededItemName. Opening hides the lock, plays the particles and optional sound,
 * and turns the two halves in opposite directions with iTween.
 */
using PrefabCache;
using UnityEngine;
using System.Collections;

namespace Level.LevelGeometry
{
    [RequireComponent(typeof(AudioSource))]
    public class Door : MonoBehaviour
    {
        public GameObject CfgDoorLock;
        public GameObject CfgDoubleDoorPart1;
        public GameObject CfgDoubleDoorPart2;
        public string CfgNeededItemName;
        public float CfgOpenDoorAnimationTime;
        public ParticleSystem CfgUnlockParticles;
        public AudioClip CfgOpenDoorSound;

        /// <summary>
        /// Stops the trigger from opening the door again.
        /// </summary>
        private bool _doorClosed = true;
        private Hashtable _ht_iTween_OpenDoor;

        private void OnTriggerEnter(Collider col)
        {
            if (_doorClosed && 
                col.gameObject.layer == Level.Instance.PlayerLayer &&
                Level.Instance.InventoryComponent.GetItem(CfgNeededItemName) != null)
            {
                OpenDoor();
            }
        }

        private void Start()
        {
            // The rotation entry is only a placeholder; OpenDoor fills in each half's target.
            _ht_iTween_OpenDoor = iTween.Hash(
                 "rotation", null,
                 "time", CfgOpenDoorAnimationTime,
                 "islocal", true
            );
        }

        /// <summary>
        /// Public, so callers can open the door without the item check; it needs Start to have
        /// built the tween table.
        /// </summary>
        public void OpenDoor()
        {
            _doorClosed = false;
            CfgDoorLock.active = false;

            CfgUnlockParticles.Play();
            if (CfgOpenDoorSound)
                audio.PlayOneShot(CfgOpenDoorSound);

            // The halves turn to -90 and +90 degrees about their local z axis over
            // CfgOpenDoorAnimationTime.
            _ht_iTween_OpenDoor["rotation"] = new Vector3(0, 0, -90);
            iTween.RotateTo(CfgDoubleDoorPart1, _ht_iTween_OpenDoor);

            _ht_iTween_OpenDoor["rotation"] = new Vector3(0, 0, 90);
            iTween.RotateTo(CfgDoubleDoorPart2, _ht_iTween_OpenDoor);
        }

    }
}
