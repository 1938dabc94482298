/*
 * Update sets the audio volume to master volume minus 0.7 and turns this object to face the main
 * camera. OnGUI draws tex[2], tex[3] or tex[4] at a fixed screen rectangle while the matching
 * doller flag is set. Each flag has a counter that clears it once it passes 10. playsound plays
 * the audio once, when soundTimer has reached 2.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class speede : MonoBehaviour
{
	public Car car;

	public Texture2D[] tex;

	public AudioClip win;

	private float interval;

	private float soundTimer;

	private bool ones;

	private int filp;

	private bool doller30;

	public float doller30a;

	private bool doller75;

	public float doller75a;

	private bool doller100;

	public float doller100a;

	public speede()
	{
		interval = 3f;
		soundTimer = 2f;
	}

	public virtual void Update()
	{
		// Example: a master volume of 1.0 gives 0.3.
		audio.volume = MTGlobals.uni_mastervolume - 0.7f;
		transform.LookAt(Camera.main.transform);
	}

	public virtual void OnGUI()
	{
		if (doller30)
		{
			GUI.Label(new Rect(529f, 147f, 200f, 200f), tex[2]);
			// The counter rises by 2 per second, so it passes 10 after about 5 s. Because Unity
			// may call OnGUI several times per frame, it counts per GUI event, not per frame.
			doller30a += 2f * Time.deltaTime;
		}
		if (!(doller30a <= 10f))
		{
			doller30a = 0;
			doller30 = false;
		}
		if (doller75)
		{
			GUI.Label(new Rect(529f, 147f, 200f, 200f), tex[3]);
			doller75a += 2f * Time.deltaTime;
		}
		if (!(doller75a <= 10f))
		{
			doller75a = 0;
			doller75 = false;
		}
		if (doller100)
		{
			GUI.Label(new Rect(529f, 147f, 200f, 200f), tex[4]);
			doller100a += 2f * Time.deltaTime;
		}
		if (!(doller100a <= 10f))
		{
			doller100a = 0;
			doller100 = false;
		}
	}

	public virtual IEnumerator playsound()
	{
		// This class never resets ones to false, so the sound plays at most once per instance.
		if (!(soundTimer < 2f) && !ones)
		{
			ones = true;
			audio.Play();
			soundTimer = 0;
			yield return new WaitForSeconds(1f);
		}
		soundTimer += 2 * Time.deltaTime;
	}

	public virtual void Main()
	{
	}
}
