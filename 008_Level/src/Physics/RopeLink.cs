/*
 * Builds a rope as a singly linked chain of hinge-jointed links, each created from
 * CfgRopeLinkPrefab through the prefab cache and hinged to the link before it. AddNewLink replaces
 * a link's tail with one new link one link-length below it. DestroyLink tears the chain down from
 * the far end backward, raising LinkDestroyed so the previous link drops its reference.
 * Enumerating a link walks NextLink from that link to the end, and AttachRigidbody hangs a body on
 * a link with a second hinge joint.
 */
using System.Collections;
using System.Collections.Generic;
using PrefabCache;
using UnityEngine;

namespace Level.Physics
{
    [RequireComponent(typeof(HingeJoint))]
    public class RopeLink : ReusablePrefab, IEnumerable<RopeLink>
    {
        #region IENUMERABLE
        IEnumerator<RopeLink> IEnumerable<RopeLink>.GetEnumerator()
        {
            var currentLink = this;
            // Unity's object test stops at null or destroyed links.
            while (currentLink)
            {
                yield return currentLink;
                currentLink = currentLink.NextLink;
            }
        }

        /// <summary>
        /// Non-generic form used by foreach; it walks the chain the same way.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            var currentLink = this;
            while (currentLink)
            {
                yield return currentLink;
                currentLink = currentLink.NextLink;
            }
        }
        #endregion // IENUMERABLE
        #region MEMBERS

        public Vector3 CfgAttachedRigidbodyHingeJointPosition;

        public ReusablePrefab CfgInstantationEffect;
        public float CfgLinkLength;
        public RopeLink CfgRopeLinkPrefab;

        private HingeJoint _attachedRigidbodyHingeJoint;
        private HingeJoint _hingeJoint;
        public Rigidbody AttachedRigidbody { get; private set; }
        /// <summary>
        /// Recurses down the chain; on a three-link chain, link 1 asks link 2, which has no next
        /// link and returns itself.
        /// </summary>
        public RopeLink LastLink { get { return NextLink ? NextLink.LastLink : this; } }
        public int LinkNumber { get; private set; }
        public RopeLink NextLink { get; private set; }
        public RopeLink PreviousLink { get; private set; }
        #endregion // MEMBERS

        #region METHODS

        private void Awake()
        {
            // Cached before any second joint is added by AttachRigidbody, so this stays the joint
            // to the previous link.
            _hingeJoint = hingeJoint;
        }

        private void NextLinkOnLinkDestroyed(object sender, LinkDestroyedEventHandlerArgs args)
        {
            // Raised by the next link as it is destroyed, so this link no longer points at it.
            NextLink = null;
        }

        protected override void DeactivatePrefab()
        {
            DetachConnectedRigidbody();
            NextLink = null;
            // Dropping all subscribers keeps old handlers from firing after this instance is used
            // again.
            LinkDestroyed = null;
            hingeJoint.connectedBody = null;
            base.DeactivatePrefab();
            gameObject.SetActiveRecursively(false);
        }

        public void AddNewLink()
        {
            if (NextLink)
            {
                // Unsubscribed first so the old tail's destruction does not call back into this
                // link while it is being replaced.
                NextLink.LinkDestroyed -= NextLinkOnLinkDestroyed;
                NextLink.DestroyLink();
            }

            // Placed CfgLinkLength below this link along its local down axis; with a length of 0.5
            // that is half a unit down.
            NextLink = PrefabCache.PrefabCache.Instance.Instantiate(CfgRopeLinkPrefab, transform.TransformPoint(-Vector3.up * CfgLinkLength), transform.rotation) as RopeLink;
            NextLink.LinkDestroyed += NextLinkOnLinkDestroyed;
            // The new link hinges onto this link's rigidbody and is numbered one higher; after
            // link 0 it is named "RopeLink 1".
            NextLink.Initialize(rigidbody, LinkNumber + 1, this);
        }

        public void AttachRigidbody(Rigidbody attachment)
        {
            AttachedRigidbody = attachment;

            _attachedRigidbodyHingeJoint = gameObject.AddComponent<HingeJoint>();
            // The extra joint copies the main joint's axis and spring, so the attached body swings
            // like the next link would.
            _attachedRigidbodyHingeJoint.axis = _hingeJoint.axis;
            _attachedRigidbodyHingeJoint.anchor = CfgAttachedRigidbodyHingeJointPosition;
            _attachedRigidbodyHingeJoint.useSpring = true;
            _attachedRigidbodyHingeJoint.spring = _hingeJoint.spring;
            _attachedRigidbodyHingeJoint.connectedBody = attachment;
        }

        public void DestroyLink()
        {
            // Recursion destroys the far end first, so each link's event reaches the previous link
            // before that link goes too.
            if (NextLink)
                NextLink.DestroyLink();

            if (LinkDestroyed != null)
                LinkDestroyed(this, new LinkDestroyedEventHandlerArgs());

            DeactivatePrefab();
        }

        public void DetachConnectedRigidbody()
        {
            // Does nothing unless both a body and its joint are present.
            if (AttachedRigidbody && _attachedRigidbodyHingeJoint)
            {
                Destroy(_attachedRigidbodyHingeJoint);
                AttachedRigidbody = null;
                _attachedRigidbodyHingeJoint = null;
            }
        }

        public void Initialize(Rigidbody connectedRigidbody, int linkNumber, RopeLink previousLink)
        {
            _hingeJoint.connectedBody = connectedRigidbody;
            LinkNumber = linkNumber;
            PreviousLink = previousLink;
            name = string.Format("RopeLink {0}", linkNumber);
        }

        public override void Restart()
        {
            gameObject.active = true;
            // Velocities are cleared before reactivating so the link starts at rest.
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            gameObject.SetActiveRecursively(true);

            if (CfgInstantationEffect)
                PrefabCache.PrefabCache.Instance.Instantiate(CfgInstantationEffect, transform.position,
                    transform.rotation);
        }

        #endregion // METHODS

        #region EVENTS
        public event LinkDestroyedEventHandler LinkDestroyed;
        #endregion // EVENTS
    }

    public class LinkDestroyedEventHandlerArgs
    {
        
    }
}
