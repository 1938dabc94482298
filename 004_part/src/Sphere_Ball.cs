/*
 * When a Car collides with this object, it plays its audio, points the camera at itself and rolls
 * forward along z each frame, forcing MTGlobals.carcontrol to 1 and carspeed to 0. The distance
 * travelled is measured from the start z captured in Start. Past 200 units it releases the bridge
 * objects, raises the speed to 40 and sets carcontrol to 0. Past 250 the camera returns to target,
 * and past 600 the rolling stops.
 */
using System;
using UnityEngine;
[Serializable]
public class Sphere_Ball : MonoBehaviour
{
	private bool anim;

	private Vector3 pos;

	public Brige_Holder brige;

	public CameraFollowing cam;

	public Transform target;

	public object targettemp;

	public Brige_rot_Down brig;

	private float temp;

	private int tempspeed;

	private bool ones;

	public Sphere_Ball()
	{
		tempspeed = 20;
		ones = true;
	}

	public virtual void Start()
	{
		// Baseline for the 200, 250 and 600 unit distance checks in Update.
		temp = transform.position.z;
		targettemp = cam.target;
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		Car car = (Car)other.gameObject.GetComponent(typeof(Car));
		if ((bool)car)
		{
			audio.Play();
			anim = true;
			MTGlobals.carcontrol = 1;
			if ((bool)cam)
			{
				cam.target = transform;
			}
		}
	}

	public virtual void Update()
	{
		if (anim)
		{
			transform.Rotate(tempspeed * Time.deltaTime, 0f, 0f);
			pos.x = transform.position.x;
			pos.y = transform.position.y;
			// The speed is in units per second: at 20 and 60 fps the object advances about 0.33
			// units per frame.
			pos.z = transform.position.z + tempspeed * Time.deltaTime;
			MTGlobals.carcontrol = 1;
			MTGlobals.carspeed = 0;
			transform.position = pos;
		}
		// This runs after the animation block in the same frame, so its carcontrol = 0 is the
		// value left once the 200 mark is passed.
		if (!(transform.position.z < temp + 200f))
		{
			brige.objectsleep = false;
			brig.one = true;
			tempspeed = 40;
			MTGlobals.carcontrol = 0;
		}
		if (!(transform.position.z < temp + 600f))
		{
			anim = false;
		}
		// ones limits the camera hand-back to a single frame.
		if (!(transform.position.z < temp + 250f) && ones)
		{
			if ((bool)cam)
			{
				cam.target = this.target;
			}
			ones = false;
		}
	}

	public virtual void Main()
	{
	}
}
