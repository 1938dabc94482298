/*
 * Third-person camera that first plays an intro animation named after the loaded level, then
 * follows the car from a fixed yaw at a distance and height set by the mode. Start parks the
 * follow target and sets mode 5, which LateUpdate ignores, so nothing is followed during the
 * intro. FixedUpdate ends the intro, restores the target and mode, and starts the countdown. Once
 * MTGlobals.Lockkey is nonzero it also handles the mode key and stuck resets. OnGUI briefly names
 * the chosen mode.
 */
using System;
using UnityEngine;


[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraFollowing : MonoBehaviour {

public bool shake;
public Transform target;
public Transform target1;
public Countdown countdown;


private Transform temptarget;

/// <summary>
/// Camera mode: the c key cycles 1 to 3; 4 can come only from the value set before Start; 5 marks
/// the intro.
/// </summary>
public int changecameratarget = 1;
private Vector3 lastcheckpoint_collider;
public float distance = 10.0f;
public float height = 5.0f;
public GUISkin guiskin;
public float heightDamping = 5.0f;
public float rotationDamping = 3.0f;
public float a;
public float b;
public float d;
private float camerawait;
private float tr;
private bool t;
private bool ckey;

private bool firsttime;

private float height1 = 1.0f;

public float temp1 = 50.0f;
public float temp2 = 50.0f;

public float cameraspeed = 2;

public float tim;
public float calculatetime;

private bool ones = true;

private int tempcamera;

private bool fieldOfViewones = true;

public bool cameraplayanimation;

public bool camerabreakanimation;

public virtual void Start() {
temptarget = this.target;
this.target = null;

MTGlobals.cameratocar = 0;
tempcamera = changecameratarget;
changecameratarget = 5;
animation.Play(Application.loadedLevelName);

}

public virtual void FixedUpdate () {

calculatetime+= 2 * Time.deltaTime;

if(shake && shake==true)
	{
		shake=false;
		animation.Play("camerashaking");
		
	}

if(camerabreakanimation)
{
camerabreakanimation = false;
animation.Play("camerabrakeanimation");
}

if(animation.IsPlaying(Application.loadedLevelName))
{
foreach(AnimationState anim in animation)
{anim.speed = cameraspeed;}

}

if(ones==true)
	if(!animation.IsPlaying(Application.loadedLevelName) || Input.GetKeyDown("return"))
		{
		this.target = temptarget;
		MTGlobals.displayinfo = 1;
		MTGlobals.cameratocar = 1;
		changecameratarget = tempcamera;
		countdown.star=true;
		ones=false;
		animation.Stop();
		
		lastcheckpoint_collider.x = MTGlobals.uni_check_x;
		lastcheckpoint_collider.y = MTGlobals.uni_check_y; 
		// The camera is dropped 150 units behind the last checkpoint on z, so the height easing in
		// LateUpdate starts from there.
		lastcheckpoint_collider.z = MTGlobals.uni_check_z - 150;      
		transform.position = lastcheckpoint_collider;
		}
	
	
	
	if(MTGlobals.Lockkey != 0)
		{
		if(MTGlobals.PlayerStuck_camera == 1)
		{
		MTGlobals.PlayerStuck_camera = 0;
		height1 = 100;
		lastcheckpoint_collider.x = MTGlobals.uni_check_x;
		lastcheckpoint_collider.y = MTGlobals.uni_check_y; 
		lastcheckpoint_collider.z = MTGlobals.uni_check_z - 150;    	  
		transform.position = lastcheckpoint_collider;
		}

		
		tr += 0.1f;
		
		// ckey latches the key so that one press advances the mode once; it clears on any step
		// where c is not newly pressed.
		if(Input.GetKeyDown ("c") && ckey==false)
		{
		firsttime = true;
		ckey = true;
		changecameratarget++;
		camerawait = 0;
		
		if(changecameratarget > 3)
		changecameratarget = 1;
		}
		
		if(changecameratarget == 3)
		{
		distance = 90;
		height = 50 ;
		b = 49 ;
		}
		if(changecameratarget == 1)
		{
		
		distance = 120;
		
		height = 20;
		b = 1;
		
		}
		
		if(changecameratarget == 2)
		{
		distance = 90;
		
		height = 20;
		b = 40;
		}
		if(changecameratarget == 4)
		{
		distance = 30;
		}
		
		if(Input.GetKeyDown ("c") == false)
		ckey = false;
		
		// Reversing lifts the mode 1 view by 25 units instead of 1; other modes do not use
		// height1.
		if(Input.GetAxis("Vertical") >= 0)
		height1 = 1;
		else
		height1 = 25;
		
		
		if(Input.GetAxis("Vertical") < 0 && changecameratarget==2)
		 height = 20;
		
		}
		
		 if(cameraplayanimation)
		 {
		 foreach(AnimationState anim in animation)
		 {anim.speed = 0.5f;}
		 }

}



public virtual void LateUpdate () {
	// Key presses are read once a frame here, as a physics step may miss them or see them twice.
	if(MTGlobals.Lockkey != 0)
		{
		// Backspace snaps the camera 150 units before the last checkpoint, only when that
		// checkpoint lies past z 150, so the result stays positive.
		if(MTGlobals.uni_check_z > 150 && Input.GetKeyDown(KeyCode.Backspace))
		{
		lastcheckpoint_collider.x = MTGlobals.uni_check_x;
		lastcheckpoint_collider.y = MTGlobals.uni_check_y; 
		lastcheckpoint_collider.z = MTGlobals.uni_check_z - 150;     
		transform.position = lastcheckpoint_collider;
		}
		}
		
		double wantedRotationAngle;
		
		double wantedHeight;
		
		double currentRotationAngle;
		
		double currentHeight;
		
		Quaternion currentRotation;
		
		if(changecameratarget==1)
		{
		wantedRotationAngle = -this.target.eulerAngles.y-a;
		wantedHeight = this.target.position.y + height;
		
		
		
		Vector3 angles = transform.eulerAngles;
		// The yaw is pinned to 300 each frame, so the view angle is 300 plus b and does not turn
		// with the target. For example, mode 1 has b 1, which puts the camera 120 units back along
		// a 301 degree heading.
		angles.y = 300;
		transform.eulerAngles = angles;
		
		
		currentRotationAngle = transform.eulerAngles.y + b;
		currentHeight = transform.position.y;
		
		// Height eases toward target y plus height plus height1. With heightDamping 5 and a 0.02
		// second frame, it closes 10 percent of the gap per frame.
		currentHeight = Mathf.Lerp ((float)currentHeight, (float)(wantedHeight + height1), heightDamping * Time.deltaTime);
		
		currentRotation = Quaternion.Euler (0, (float)currentRotationAngle, 0);
		
		transform.position = this.target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		double temp = currentHeight; 
		Vector3 tem = transform.position;
		tem.y = (float)temp;
		transform.position = tem;
		
		transform.LookAt (this.target);
		
		}
		
		if(changecameratarget == 2 || changecameratarget == 3 || changecameratarget == 4)
		{
		wantedRotationAngle = -this.target.eulerAngles.y-a;
		
		wantedHeight = this.target.position.y + height;
		
		
		Vector3 angles1 = transform.eulerAngles;
		angles1.y = 300;
		transform.eulerAngles = angles1;
		
		
		currentRotationAngle = transform.eulerAngles.y + b;
		currentHeight = transform.position.y;
		
		currentHeight = Mathf.Lerp ((float)currentHeight, (float)wantedHeight, heightDamping * Time.deltaTime);
		
		currentRotation = Quaternion.Euler (0, (float)currentRotationAngle, 0);
		
		transform.position = this.target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		double temp1 = currentHeight;
		Vector3 temp2 = transform.position;
		temp2.y = (float)temp1;
		transform.position = temp2;
		
		transform.LookAt (this.target);
		}
		
		}
		
		public virtual void OnGUI()
		{
		   
 	if (guiskin)                                
		GUI.skin = guiskin;
		else                                          
		Debug.Log ("StartMenuGUI : GUI Skin object Missing!");
		
			if(changecameratarget==1 && firsttime==true)
			{
			// camerawait gains 0.1 per OnGUI call, which can run several times a frame, so the
			// mode name shows for about 150 calls after each c press.
			if(camerawait < 15)
			GUI.Label (new Rect (Screen.width/2.34f,Screen.height-30,200,200), "Race Camera");
			camerawait += 0.1f;
			}
		
		if(changecameratarget==2 && firsttime==true)
		{
		if(camerawait < 15)
		GUI.Label (new Rect (Screen.width/2.34f,Screen.height-30,200,50), "Offset Camera Left");
		camerawait += 0.1f;
		}
		
		if(changecameratarget==3 && firsttime==true)
		{
		if(camerawait < 15)
		GUI.Label (new Rect (Screen.width/2.34f,Screen.height-30,200,50), "Slot Camera Left");
		camerawait += 0.1f;
		}
		
		}
		

}
