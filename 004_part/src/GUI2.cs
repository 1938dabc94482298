/*
 * Plays "bird_spawn" at start and "bird_disappear" on every collision, retagging the object
 * "OldShot" each time, while Update looks up the scene object named "target" again on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI2 : MonoBehaviour
{
	
	public  GameObject GuiFinish;
	
	private GameObject FinishGui;
	
	private bool CanMakeTheGUI;
	
	private bool isOnCollide;
	
	public Transform target;
	

    public  GUI2()
	{
		CanMakeTheGUI = true;
	}
	
	
    public virtual void Start()
	{
		animation.Play("bird_spawn");
	}
	
	
	public virtual void Update()
	{
		target = GameObject.Find("target").transform;
	}
	
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		gameObject.tag = "OldShot";
		animation.Play("bird_disappear");
	}
	
	
    public virtual void Main()
	{
	}
}
