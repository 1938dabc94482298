/*
 * Makes the item on the platform bob between two heights and spin until it is picked up. The up
 * and down tweens each name the other as their completion callback, so the single call in Start
 * keeps them alternating, while Update rotates the item whenever _spinItem is set. When the item
 * reports being added to an inventory, both motions stop and the platform drops its reference.
 */
using System.Collections;

using Level.Items.Base;

using UnityEngine;

namespace Level.LevelGeometry
{
    public class ItemPlatform : MonoBehaviour
    {
        public Item CfgItemOnPlatform;
        public float CfgItemHoverTopPosition;
        public float CfgItemHoverBottomPosition;
        public float CfgItemHoverSpeed;
        public float CfgItemSpinningSpeed;

        private Hashtable _ht_iTween_HoverUp;
        private Hashtable _ht_iTween_HoverDown;

        private bool _spinItem = true;

        private void StartItemHovering()
        {
            ItemHoverUp();
        }

        private void StopItemHovering()
        {
            // Stopping the item's tweens ends the up and down cycle.
            iTween.Stop(CfgItemOnPlatform.gameObject);
        }

        private void StartItemSpinning()
        {
            _spinItem = true;
        }

        private void StopItemSpinning()
        {
            _spinItem = false;
        }

        private void ItemHoverUp()
        {
            iTween.MoveTo(CfgItemOnPlatform.gameObject, _ht_iTween_HoverUp);
        }

        private void ItemHoverDown()
        {
            iTween.MoveTo(CfgItemOnPlatform.gameObject, _ht_iTween_HoverDown);
        }

        /// <summary>
        /// Spinning is switched off before the reference is cleared, so Update never reads the null
        /// item; unsubscribing keeps this handler from running again.
        /// </summary>
        private void CfgItemOnPlatformOnItemAddedToInventory(object sender, Item.ItemAddedToInventoryEventArgs itemAddedToInventoryEventArgs)
        {
            StopItemHovering();
            StopItemSpinning();

            CfgItemOnPlatform.ItemAddedToInventory -= CfgItemOnPlatformOnItemAddedToInventory;
            CfgItemOnPlatform = null;
        }

        private void Update()
        {
            // Scaled by Time.deltaTime, so the spin rate does not depend on frame rate.
            if (_spinItem)
                CfgItemOnPlatform.transform.Rotate(transform.TransformDirection(Vector3.up) * CfgItemSpinningSpeed * Time.deltaTime);
        }

        private void Start()
        {
            // Hover heights are offsets above the platform, turned into world positions once here,
            // so moving the platform later does not move them.
            _ht_iTween_HoverUp = iTween.Hash(
                "position", transform.TransformPoint(0f, CfgItemHoverTopPosition, 0f),
                "speed", CfgItemHoverSpeed,
                "easetype", iTween.EaseType.easeInOutSine,
                "oncompletetarget", gameObject,
                "oncomplete", "ItemHoverDown"
                );

            _ht_iTween_HoverDown = iTween.Hash(
                "position", transform.TransformPoint(0f, CfgItemHoverBottomPosition, 0f),
                "speed", CfgItemHoverSpeed,
                "easetype", iTween.EaseType.easeInOutSine,
                "oncompletetarget", gameObject,
                "oncomplete", "ItemHoverUp"
                );

            CfgItemOnPlatform.ItemAddedToInventory += CfgItemOnPlatformOnItemAddedToInventory;

            StartItemHovering();
        }
    }
}
