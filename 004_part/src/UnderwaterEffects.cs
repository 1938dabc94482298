/*
 * Switches fog, audio clip and blur between above-water and underwater settings by watching
 * MTGlobals.uni_camera_Blur. When post-processing is on, it also drives motion blur, field of view
 * and glow from boost input. Awake stores the scene's starting fog as the above-water values and
 * clears the blur flag. Update then flips the below state only when the flag disagrees with it, so
 * each switch plays its clip once. The script relies on MotionBlur, GlowEffect, BlurEffect and an
 * AudioSource on the same object.
 */
using System; using System.Collections; using UnityEngine;

[Serializable]
public class UnderwaterEffects : MonoBehaviour
{
	public float waterLevel;
	public AudioClip uAudio;
	public AudioClip aAudio;
	public Color uColor;
	public float uDensity;
	public Color aColor;
	public float aDensity;
	public Renderer waterSurface;
	public Renderer underwaterSurface;
	public GameObject water;
	private bool below;
	private int camspeed;

	public UnderwaterEffects()
	{
		uColor = new Color(1f, 1f, 1f, 1f);
		uDensity = 0.05f;
		aColor = new Color(1f, 1f, 1f, 1f);
		aDensity = 0.008f;
	}

	public virtual void Awake()
	{
		MotionBlur component = ((MotionBlur)this.GetComponent("MotionBlur"));
		component.enabled = false;
		GlowEffect component2 = ((GlowEffect)this.GetComponent("GlowEffect"));
		component2.enabled = false;
		// A waterLevel of 0 is treated as unset and replaced by the y position of water, if water
		// is assigned.
		if ((waterLevel == 0))
		{
			if ((bool)water) waterLevel = water.gameObject.transform.position.y;
		}
		// The scene's fog at start becomes the above-water setting, replacing the aColor and
		// aDensity values set by the constructor or the Inspector.
		aColor = RenderSettings.fogColor;
		aDensity = RenderSettings.fogDensity;
		MTGlobals.uni_camera_Blur = 0;
		if ((!((bool)waterSurface) || !((bool)underwaterSurface)))
		{
			Debug.LogError("assign water & underwater surfaces");
			enabled = false;
		}
		if ((underwaterSurface != null)) underwaterSurface.enabled = true;
	}

	public virtual void Update()
	{
		float moving = 1f;
		int stopped = 0;
		if (below)
		{
			if ((MTGlobals.uni_camera_Blur == 0))
			{
				audio.clip = aAudio;
				audio.Play();
				RenderSettings.fogDensity = aDensity;
				RenderSettings.fogColor = aColor;
				below = false;
				BlurEffect component = ((BlurEffect)this.GetComponent("BlurEffect"));
				component.enabled = false;
				underwaterSurface.enabled = true;
			}
		}
		if ((!below))
		{
			if ((MTGlobals.uni_camera_Blur != 0))
			{
				audio.clip = uAudio;
				audio.Play();
				RenderSettings.fogDensity = uDensity;
				RenderSettings.fogColor = uColor;
				below = true;
				BlurEffect component2 = ((BlurEffect)this.GetComponent("BlurEffect"));
				component2.enabled = true;
				underwaterSurface.enabled = true;
			}
		}
		if ((MTGlobals.uni_postprocessing != 0))
		{
			// camspeed is 1 only while the vertical axis is above zero, so boosting widens the
			// view only when moving forward.
			if ((0 >= Input.GetAxis("Vertical")))
			{
				camspeed = stopped;
			}
			else
			{
				camspeed = (int)moving;
			}
			MotionBlur component3 = ((MotionBlur)this.GetComponent("MotionBlur"));
			if ((((MTGlobals.uni_PowerBoosters >= 1f) && ((Input.GetButton("Jump") && (camspeed != 0)) || (Input.GetButton("Fire1") && (camspeed != 0)))) || (MTGlobals.uni_Powerexposion >= 1f)))
			{
				// While boosting, the field of view widens by one degree per frame as long as it
				// is between 59 and 70, so it stops at 71. Without boosting, it shrinks by one per
				// frame until it drops below 60.
				if ((camera.fieldOfView >= 59f))
				{
					if ((camera.fieldOfView <= 70f))
					{
						camera.fieldOfView = (camera.fieldOfView + 1f);
					}
				}
				component3.enabled = true;
			}
			else
			{
				if ((camera.fieldOfView >= 60f))
				{
					camera.fieldOfView = (camera.fieldOfView - 1f);
				}
				component3.enabled = false;
			}
			GlowEffect component4 = ((GlowEffect)this.GetComponent("GlowEffect"));
			component4.enabled = true;
			if ((component4.glowIntensity >= 1.3f))
			{
				component4.glowIntensity = (component4.glowIntensity - 0.1f);
			}
		}
	}
}
