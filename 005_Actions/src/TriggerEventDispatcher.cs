using System;
using UnityEngine;

/// <summary>
/// Raises TriggerEnteredHandler, with itself as sender, when its object enters a trigger or a
/// collider enters its own trigger.
/// </summary>
public class TriggerEventDispatcher : MonoBehaviour
{
	public event EventHandler TriggerEnteredHandler;

	void OnTriggerEnter(Collider other)
	{
		if (TriggerEnteredHandler != null)
		{
			TriggerEnteredHandler(this, EventArgs.Empty);
		}
	}
}
