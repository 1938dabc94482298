using System;
using UnityEngine;

/// <summary>
/// Raises its events, with itself as sender, when the mouse or the first finger comes over its
/// object's collider (Enter), leaves it (Exit), presses on it (Touch) and is lifted on it
/// (TouchEnd).
/// </summary>
public class TouchEventDispatcher : MonoBehaviour
{
	public event EventHandler EnterHandler;
	public event EventHandler ExitHandler;
	public event EventHandler TouchHandler;
	public event EventHandler TouchEndHandler;

	bool fingerOver;

	void OnMouseEnter() { Raise(EnterHandler); }
	void OnMouseExit() { Raise(ExitHandler); }
	void OnMouseDown() { Raise(TouchHandler); }
	void OnMouseUp() { Raise(TouchEndHandler); }

	void Update()
	{
		if (Input.touchCount == 0 || Camera.main == null)
			return;

		Touch touch = Input.touches[0];
		RaycastHit hit;
		bool over = collider.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit, Camera.main.far);

		if (over && !fingerOver)
		{
			Raise(EnterHandler);
			if (touch.phase == TouchPhase.Began)
				Raise(TouchHandler);
		}
		if (over && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
		{
			// A lifted finger is no longer over anything.
			Raise(TouchEndHandler);
			over = false;
		}
		if (!over && fingerOver)
			Raise(ExitHandler);
		fingerOver = over;
	}

	void Raise(EventHandler handler)
	{
		if (handler != null)
		{
			handler(this, EventArgs.Empty);
		}
	}
}
