/*
 * Keeps the camera on this object and plays its animation once while the car is held at zero motor
 * speed. Pressing Enter releases the car, sets startgame and Lockkey, and restores the target
 * saved in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMove : MonoBehaviour {
	
	public CameraFollowing cam;
	
	
	public Car car;
	
	public Countdown count;
	
	private Transform temp;
	
	private bool ones = true;
	
	private bool anim = true;
	
	public float tim ;
    	public float startgametime;
	
	public virtual void Start()
	{
	temp = cam.target;
	}
	
	public virtual void Update()
	{
	if(anim==true)
	{
	tim += 2 * Time.deltaTime;
	cam.target = transform;
	if(ones==true)
	{
	animation.Play();
	ones = false;
	}
	car.carcontrol = true;
	car.motorSpeed = 0;
	}
	
	if(Input.GetButton("Enter"))
	{
	anim=false;
	car.carcontrol = false;
	car.startgame = true;
	MTGlobals.Lockkey = 1;
	cam.target = temp;
	}
	
	}
}
