/*
 * Builds a ray from the mouse or the first touch each frame and raises events that subscribers
 * such as Game can react to. It uses touch input on Android and iPhone and mouse input everywhere
 * else. Only the mouse path raises PositionHandler. GetMaxRayLengthRequired returns the main
 * camera's far clip distance for raycasts.
 */
using System;
using UnityEngine;

#pragma warning disable 618

public class InputManager : MonoBehaviour
{
	private Ray ray;

	public event EventHandler PositionHandler;
	public event EventHandler ClickHandler;
	public event EventHandler ReleaseHandler;

	public Ray GetLastScreenPointToRay() {
		return ray;
	}

	public float GetMaxRayLengthRequired() {
		return Camera.main.far;
	}

	void Update()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ProcessTouchscreenInput();
		}
		else
		{
			ProcessMouseInput();
		}
	}
	
	private void ProcessMouseInput()
	{
		if (Camera.main == null)
		{
			return;
		}
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if (PositionHandler != null)
		{
			PositionHandler(this, EventArgs.Empty);
		}

		// Release is checked first, so the frame the button comes up raises only ReleaseHandler.
		// Every other held frame raises ClickHandler again.
		if (Input.GetMouseButtonUp(0) == true)
		{
			if (ReleaseHandler != null)
			{
				ReleaseHandler(this, EventArgs.Empty);
			}
		}
		else if (Input.GetMouseButton(0) == true && ClickHandler != null)
		{
			ClickHandler(this, EventArgs.Empty);
		}
	}
		
	private void ProcessTouchscreenInput()
	{
		Vector3 tap = new Vector3(0, 0, 0);
		
		// Without a touch, the ray keeps its previous value and no event fires.
		if (Input.touchCount > 0)
		{
			Touch theTouch = Input.touches[0];
			tap.x = theTouch.position.x;
			tap.y = theTouch.position.y;
			
			ray = Camera.main.ScreenPointToRay(tap);
			
			if (theTouch.phase == TouchPhase.Ended || theTouch.phase == TouchPhase.Canceled)
			{
				if (ReleaseHandler != null)
				{
					ReleaseHandler(this, EventArgs.Empty);
				}
			}
			else
			{
				if (ClickHandler != null)
				{
					ClickHandler(this, EventArgs.Empty);
				}					
			}
		}
	}
}
