/*
 * Animates a nitro flame on the car. While the global Lockkey is nonzero, the flame's width and
 * depth pulse. With at least five power boosters, its length jumps to full when boost is triggered
 * and shrinks back otherwise. Start hides it by zeroing y.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class carNitro : MonoBehaviour
{
	public Car car;
	private bool xvalue = true;
	private bool zvalue = true;
	private float factor = 0.1f;
	private float soundTimer = 2.1f;
	
	private bool ones;
	private bool booster = true;
	
	public void Start()
	{
		float nitroscale = 0;
		Vector3 scale = transform.localScale;
		scale.y = nitroscale;
		transform.localScale = scale;
		float nitro = 0.4f;
		scale = transform.localScale;
		scale.x = nitro;
		transform.localScale = scale;
		float nitro1 = 0.4f;
		scale = transform.localScale;
		scale.z = nitro1;
		transform.localScale = scale;
		
		audio.volume = MTGlobals.uni_mastervolume;
	}
	
	public void Update()
	{
		if(MTGlobals.Lockkey != 0)
		{
			// x and z each move by factor (0.1) per frame, growing until they reach 0.7 and then
			// shrinking until they reach 0.5; from Start's 0.4 the first frames grow.
			if(transform.localScale.x <= 0.7f && xvalue == true)
			{
				float scalex = transform.localScale.x + factor;
				Vector3 scale = transform.localScale;
				scale.x = scalex;
				transform.localScale = scale;
				
				if(transform.localScale.x >= 0.7f)
				{
					xvalue = false;
				}
			}
			
			
			if(transform.localScale.x >= 0.5f && xvalue == false)
			{
				float scalex1 = transform.localScale.x - factor;
				Vector3 scale = transform.localScale;
				scale.x = scalex1;
				transform.localScale = scale;
				
				if(transform.localScale.x <= 0.5f)
				{
					xvalue = true;
				}
			}
			
			
			if(transform.localScale.z <= 0.7f && zvalue == true)
			{
				float scalez = transform.localScale.z + factor;
				Vector3 scale = transform.localScale;
				scale.z = scalez;
				transform.localScale = scale;
				
				if(transform.localScale.z >= 0.7f)
				{
					zvalue = false;
				}
			}
			
			
			if(transform.localScale.z >= 0.5f && zvalue == false)
			{
				float scalez1 = transform.localScale.z - factor;
				Vector3 scale = transform.localScale;
				scale.z = scalez1;
				transform.localScale = scale;
				
				if(transform.localScale.z <= 0.5f)
				{
					zvalue = true;
				}
				
			}
			
			// booster is true only when the vertical axis is zero or negative, so pressing forward
			// while holding the boost button leaves the flame as it is.
			if(Input.GetAxis("Vertical") > 0)
			{
				booster = false;
			}
			else
			{
				booster = true;
			}
			
			if(MTGlobals.uni_PowerBoosters >= 5)
			{
				if(Input.GetButton ("Jump") || Input.GetButton ("Fire1"))
				{
					if(booster == true)
					{
						StartCoroutine(playsound());
						float scaley = 1.5f;
						Vector3 scale = transform.localScale;
						scale.y = scaley;
						transform.localScale = scale;
					}
				}
				else
				{
					// With the button released, a uni_Powerexposion of 1 or more keeps the flame
					// full; otherwise the sound latch resets and the flame shrinks 0.2 per frame,
					// clamped at zero.
					if(MTGlobals.uni_Powerexposion >= 1)
					{
						StartCoroutine(playsound());
						float scaleyx = 1.5f;
						Vector3 scale = transform.localScale;
						scale.y = scaleyx;
						transform.localScale = scale;
					}
					else
					{
						ones = false;
						soundTimer = 2.1f;
						
						if(transform.localScale.y != 0)
						{
							float scaley1 = transform.localScale.y - 0.2f;
							Vector3 scale = transform.localScale;
							scale.y = scaley1;
							transform.localScale = scale;
						}
						
						if(transform.localScale.y <= 0)
						{
							float scaleyxas = 0;
							Vector3 scale = transform.localScale;
							scale.y = scaleyxas;
							transform.localScale = scale;
						}
					}
				}
			}
		}
	}
	
	public IEnumerator playsound()
	{
		// ones stays true until the release branch clears it, so the sound plays once per boost;
		// after a play, the increment below runs one second later.
		if(soundTimer >= 2  && ones == false)
		{
			ones = true;
			audio.Play();
			soundTimer = 0;
			yield return new WaitForSeconds (1);
		}
		soundTimer += 2 * Time.deltaTime;
	}
}
