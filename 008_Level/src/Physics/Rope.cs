/*
 * Builds a chain of RopeLink objects from the prefab cache between a start point and an end point,
 * and draws it with a line renderer. Initialize stores the endpoints and rebuilds the chain.
 * Enumeration walks the links from the first one, and LateUpdate uses it every frame to copy link
 * positions into the renderer. Elongating or shortening adds or removes the last link and re-hangs
 * any attached rigidbody at the new end. Deactivating the pooled rope detaches the body and
 * destroys the links.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrefabCache;
using UnityEngine;

namespace Level.Physics
{
	public class Rope :
		ReusablePrefab,
		IEnumerable<RopeLink>
	{
		
		#region Public properties
		
		public LineRenderer CfgRopeLineRenderer;
		public RopeLink CfgRopeLinkPrefab;
		
		public Vector3 EndPoint 
		{
			get { return _endPoint; }	
		}
		
		public Vector3 StartingPoint 
		{
			get { return _startingPoint; }
		}
		
		#endregion
		
		#region IEnumerable implementation
		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator();
		}

		public IEnumerator<RopeLink> GetEnumerator ()
		{
			return ((IEnumerable<RopeLink>)_firstLink).GetEnumerator ();
		}
		#endregion
		
		private Vector3 _endPoint;
		
		private RopeLink _firstLink;
		private Vector3 _startingPoint;
		
		#region Instance methods
		private void LateUpdate ()
		{
			List<Vector3> vertices = new List<Vector3>();
			foreach(RopeLink l in _firstLink)
			{
				vertices.Add(l.transform.position);	
			}
			
			CfgRopeLineRenderer.SetVertexCount(vertices.Count);
			for(int i = 0; i < vertices.Count; i++)
			{
				CfgRopeLineRenderer.SetPosition(i, vertices[i]);	
			}
		}

		private void RecalculateLinks (Rigidbody initialConnectedRigidbody)
		{
			// The count of extra links is truncated. For example, a distance of 5 with a link
			// length of 2 gives 2, so the chain has 3 links counting the first.
			int numLinks = (int)(Vector3.Distance(StartingPoint, EndPoint) / CfgRopeLinkPrefab.CfgLinkLength);
			if(_firstLink)
			{
				_firstLink.DestroyLink();
				_firstLink = null;
			}

			transform.position = StartingPoint;
			// Vector3.Angle is unsigned, so the z rotation becomes 360 minus the angle when the
			// end lies left of the start.
			if(StartingPoint.x > EndPoint.x)
			{
				transform.rotation = Quaternion.Euler(0, 0, 360 - Vector3.Angle(StartingPoint - EndPoint, Vector3.up));
			}
			else
			{
				transform.rotation = Quaternion.Euler(0, 0, Vector3.Angle(StartingPoint - EndPoint, Vector3.up));
			}
			
			_firstLink = PrefabCache.PrefabCache.Instance.Instantiate(CfgRopeLinkPrefab, transform.position, transform.rotation) as RopeLink;

			_firstLink.Initialize(initialConnectedRigidbody, 0, null);
			// Each pass appends to whatever link is currently last.
			for(int i = 0; i < numLinks; i++)
			{
				_firstLink.LastLink.AddNewLink();
			}
		}
		
		protected override void DeactivatePrefab ()
		{				
			// The body is detached while the last link still exists, before the links are
			// destroyed.
			DetachRigidbody();
			DestroyRope();
			
			base.DeactivatePrefab ();
		}
		
		public void AttachRigidbody(Rigidbody attachment)
		{
			_firstLink.LastLink.AttachRigidbody(attachment);
		}
		
		public void DestroyRope()
		{
			// _firstLink is cleared before DeactivatePrefab because that method calls DestroyRope
			// again, which then finds no link and returns.
			if(_firstLink)
			{
				_firstLink.DestroyLink();
				_firstLink = null;
				DeactivatePrefab();
			}
		}
		
		public void DetachRigidbody()
		{
			if(_firstLink)
			{
				_firstLink.LastLink.DetachConnectedRigidbody();
			}
		}
		
		public void ElongateRope()
		{
			// The body that hung from the old last link is moved to the new last link after the
			// link is added.
			Rigidbody detachedRigidbody = _firstLink.LastLink.AttachedRigidbody;
			if(detachedRigidbody)
			{
				DetachRigidbody();
			}
			
			_firstLink.LastLink.AddNewLink();
			
			if(detachedRigidbody)
			{
				detachedRigidbody.transform.position = _firstLink.LastLink.transform.position;
				AttachRigidbody(detachedRigidbody);
			}
			
		}

		public void Initialize (Vector3 startingPoint, Vector3 endPoint)
		{
			_startingPoint = startingPoint;
			_endPoint = endPoint;
			
			RecalculateLinks (null);			
		}
		
		public void Initialize (Vector3 startingPoint, Vector3 endPoint, Rigidbody connectedRigidbodyUp)
		{
			_startingPoint = startingPoint;
			_endPoint = endPoint;			
			
			RecalculateLinks (connectedRigidbodyUp);
		}
		
		public override void Restart ()
		{
			// This only reactivates the object; links are rebuilt by Initialize.
			gameObject.active = true;
		}
		
		public void ShortenRope()
		{
			// A rope of a single link is left as it is.
			if(_firstLink == _firstLink.LastLink) return;
			
			Rigidbody detachedRigidbody = _firstLink.LastLink.AttachedRigidbody;
			if(detachedRigidbody)
			{
				DetachRigidbody();
			}
			
			_firstLink.LastLink.DestroyLink();
			
			if(detachedRigidbody)
			{
				detachedRigidbody.transform.position = _firstLink.LastLink.rigidbody.position;
				AttachRigidbody(detachedRigidbody);
			}			
		}
		#endregion
	}
}
