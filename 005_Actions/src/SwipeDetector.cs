/*
 * Maps FingerGestures swipes to csTempleRun actions on the same object: left and right turn, up
 * jumps, and down slides. The handler is subscribed while the component is enabled and removed on
 * disable, so a disabled object receives no swipes.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {
	void OnEnable()
	{
	    FingerGestures.OnSwipe += Handler_OnSwipe;
	}
	
	void OnDisable()
	{
	    FingerGestures.OnSwipe -= Handler_OnSwipe;
	}
	
	void Handler_OnSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		if(direction == FingerGestures.SwipeDirection.Left)
		{
			GetComponent<csTempleRun>().TurnLeft();
		}
		
		if(direction == FingerGestures.SwipeDirection.Right)
		{
			GetComponent<csTempleRun>().TurnRight();
		}
		
		if(direction == FingerGestures.SwipeDirection.Up)
		{
			GetComponent<csTempleRun>().Jump();
		}
		
		if(direction == FingerGestures.SwipeDirection.Down)
		{
			GetComponent<csTempleRun>().Slide();
		}
	}
}
