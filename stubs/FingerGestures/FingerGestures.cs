// Stand-in for FingerGestures: a component that raises OnSwipe from a mouse drag (press, move, release).
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection { Right, Left, Up, Down }
	public delegate void SwipeEventHandler(Vector2 startPos, SwipeDirection direction, float velocity);
	public static event SwipeEventHandler OnSwipe;

	public float minSwipeDistance = 50f;
	Vector2 startPos;
	float startTime;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			startPos = Input.mousePosition;
			startTime = Time.time;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Vector2 move = (Vector2)Input.mousePosition - startPos;
			if (move.magnitude < minSwipeDistance || OnSwipe == null) return;
			SwipeDirection direction = Mathf.Abs(move.x) >= Mathf.Abs(move.y)
				? (move.x > 0 ? SwipeDirection.Right : SwipeDirection.Left)
				: (move.y > 0 ? SwipeDirection.Up : SwipeDirection.Down);
			OnSwipe(startPos, direction, move.magnitude / Mathf.Max(Time.time - startTime, Time.deltaTime));
		}
	}
}
