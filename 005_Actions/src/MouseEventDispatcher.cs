using System;
using UnityEngine;

/// <summary>
/// Raises its events, with itself as sender, from the mouse messages on its object's collider.
/// </summary>
public class MouseEventDispatcher : MonoBehaviour
{
	public event EventHandler MouseEnterHandler;
	public event EventHandler MouseExitHandler;
	public event EventHandler MouseUpHandler;

	void OnMouseEnter()
	{
		if (MouseEnterHandler != null)
		{
			MouseEnterHandler(this, EventArgs.Empty);
		}
	}

	void OnMouseExit()
	{
		if (MouseExitHandler != null)
		{
			MouseExitHandler(this, EventArgs.Empty);
		}
	}

	void OnMouseUp()
	{
		if (MouseUpHandler != null)
		{
			MouseUpHandler(this, EventArgs.Empty);
		}
	}
}
