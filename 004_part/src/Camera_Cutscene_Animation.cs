/*
 * While the button's enter flag is set, aims the camera at this object, sets the level's cutscene
 * clip to half speed and plays the animation once, and raises the global car flags each frame.
 * When ones1 reaches 1, it clears enter, resets those flags and aims the camera at cameratarget.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_Cutscene_Animation : MonoBehaviour {
	
	public CameraFollowing cam;
	public Button_Animation button;
	
	public Transform cameratarget;
	
	private bool ones = true ;
	
	public float ones1;
	
	public bool start ;
	
	public float animationtime;
	
	private string cutsceneanimtionname;
	private float tim;
	
	public virtual void Update()
	{
		if(button.enter)
		{
		cam.target = transform;
		tim += 2 * Time.deltaTime;
		if(ones==true)
		{
		cutsceneanimtionname = Application.loadedLevelName + "_CutScene";
		animation[cutsceneanimtionname].speed = 0.5f;
		animation.Play();
		ones = false;
		}	
		MTGlobals.carcontrol = 1;
		MTGlobals.carmotorspeed1 = 1;
		}
		
		if(ones1 >=1 )
		{
		button.enter = false;
		MTGlobals.carcontrol = 0 ;
		MTGlobals.carmotorspeed1 = 0;
		cam.target = cameratarget;
		}
	}
}
