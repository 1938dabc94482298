// Stand-in for Unity Standard Assets (Mobile) Joystick (no touch pad on screen: position is what the host sets, -1..1).
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
