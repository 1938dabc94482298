/*
 * PlayMaker action that, on each state entry, disables the current camera and enables the next one
 * in the array, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("SwitchCamera")]
[Tooltip("Cycles between cameras.")]

public class SwitchCamera : FsmStateAction
{
	public Camera[] camera;
	int currentCamera = 0;

	int oldCamera = 0;

	public override void OnEnter()
	{
		oldCamera = currentCamera;

		// Wraps to the first camera after the last: with three cameras, index 2 goes to 0.
		if (currentCamera < camera.Length -1)
		{
			currentCamera += 1;
		}
		else
		{
			currentCamera = 0;	
		}
		
		camera[oldCamera].enabled = false;
		camera[currentCamera].enabled = true;
        Finish();
	}
	
}
