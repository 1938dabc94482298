/*
 * Forwards UI events from this object to a named method through SendMessage, passing a fixed
 * string. The Trigger field chooses the event: hover, press, release and click send once, and
 * OnHold sends every frame from Update while the button stays pressed.
 */
using UnityEngine;

/// <summary>
/// An extended form of UIButtonMessage that supports a string parameter.
/// </summary>

public class UIButtonMessageParam : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnHold,
	}

	public GameObject target;
	public string functionName;
	public string parameter;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;
	
	bool isHolded = false;

	void OnHover (bool isOver)
	{
		if ((isOver && trigger == Trigger.OnMouseOver) ||
			(!isOver && trigger == Trigger.OnMouseOut)) Send();
	}

	void OnPress (bool isPressed)
	{
		// Stored whatever the trigger, so Update can tell the button is still held.
		isHolded = isPressed;
		if ((isPressed && trigger == Trigger.OnPress) ||
			(!isPressed && trigger == Trigger.OnRelease)) Send();
	}
	
	void OnClick () { if (trigger == Trigger.OnClick) Send(); }

	void Update()
	{
		if (isHolded && trigger == Trigger.OnHold) Send();
	}

	void Send()
	{
		if (!enabled || !gameObject.active || string.IsNullOrEmpty(functionName)) return;

		// With no target set, this object becomes the target and stays so for later sends.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The target's own Transform is part of this array, so it is messaged along with its
			// children; objects lacking the method are skipped silently.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms) t.gameObject.SendMessage(functionName, this.parameter,
				SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			target.SendMessage(functionName, this.parameter, SendMessageOptions.DontRequireReceiver);
		}
	}
}
