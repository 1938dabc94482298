using System;
using UnityEngine;

/// <summary>
/// Raises CollisionEnteredHandler, with itself as sender, when its object's collider is hit.
/// </summary>
public class CollisionEventDispatcher : MonoBehaviour
{
	public event EventHandler CollisionEnteredHandler;

	void OnCollisionEnter(Collision collision)
	{
		if (CollisionEnteredHandler != null)
		{
			CollisionEnteredHandler(this, EventArgs.Empty);
		}
	}
}
