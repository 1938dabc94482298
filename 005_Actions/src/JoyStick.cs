using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A named on-screen stick or button. Each one registers under joyName, and the player reads them
/// by name: "mouseForce" is the move stick (x turns, y walks), "Run" and "Jump" are buttons. A
/// stick is pushed by dragging from inside its area or by the arrow and WASD keys; a button is
/// held by pressing inside its area or by its key.
/// </summary>
public class JoyStick : MonoBehaviour
{
	static Dictionary<string, JoyStick> sticks = new Dictionary<string, JoyStick>();

	public string joyName = "mouseForce";
	public bool isButton;
	public KeyCode key = KeyCode.None;
	/// <summary>
	/// Screen area in GUI coordinates (y from the top).
	/// </summary>
	public Rect area = new Rect(20, 400, 160, 160);
	public float radius = 80f;

	bool dragging;
	bool active;
	Vector2 force;

	void OnEnable()
	{
		sticks[joyName] = this;
	}

	void OnDisable()
	{
		if (sticks.ContainsKey(joyName) && sticks[joyName] == this)
			sticks.Remove(joyName);
	}

	void Update()
	{
		Vector2 pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0) && area.Contains(pointer))
			dragging = true;
		if (!Input.GetMouseButton(0))
			dragging = false;

		if (isButton)
		{
			active = dragging || (key != KeyCode.None && Input.GetKey(key));
			force = active ? Vector2.one : Vector2.zero;
			return;
		}

		if (dragging)
		{
			// GUI y grows downwards, so pushing up must give a positive y.
			force = new Vector2(pointer.x - (area.x + area.width / 2), (area.y + area.height / 2) - pointer.y) / radius;
			if (force.magnitude > 1f)
				force = force.normalized;
		}
		else
			force = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		active = force != Vector2.zero;
	}

	/// <summary>
	/// True while the named stick is pushed; force then holds its push (-1..1 per axis).
	/// </summary>
	public static bool getForceActive(string name, ref Vector2 force)
	{
		JoyStick stick;
		if (!sticks.TryGetValue(name, out stick) || !stick.active)
			return false;
		force = stick.force;
		return true;
	}

	/// <summary>
	/// The named stick's push as x and y, with z 1 while it is pushed or held and 0 otherwise.
	/// </summary>
	public static Vector3 getForceInput(string name)
	{
		Vector2 force = Vector2.zero;
		bool on = getForceActive(name, ref force);
		return new Vector3(force.x, force.y, on ? 1 : 0);
	}
}
