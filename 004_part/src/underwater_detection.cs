/*
 * Tracks a carbody in this trigger volume. The first entry sets MTGlobals.uni_camera_Blur to 1,
 * calls playsound and shows par. Each frame inside keeps blur at 1 and hides par. Leaving stops
 * the audio, clears blur and shows par again. ones links exit and stay: exit clears it, so the
 * next stay frame calls Input.ResetInputAxes once and sets it again.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class underwater_detection : MonoBehaviour
{
	public AudioClip win;

	private float soundTimer;

	private bool ones;

	private bool oness;

	private object temp;

	public snow par;

	public underwater_detection()
	{
		soundTimer = 2f;
		ones = true;
		oness = true;
	}

	public virtual void Start()
	{
		if ((bool)par)
		{
			par.display = true;
		}
		// The volume is set once here, so later changes to the master volume don't reach this
		// source.
		audio.volume = MTGlobals.uni_mastervolume;
	}

	public virtual void OnTriggerStay(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		if ((bool)carbody)
		{
			MTGlobals.uni_camera_Blur = 1;
			if ((bool)par)
			{
				par.display = false;
			}
		}
		// This check runs for any collider in the trigger, not only a carbody.
		if (!ones)
		{
			Input.ResetInputAxes();
			ones = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		// oness limits this block to the first carbody entry per instance.
		if ((bool)carbody && oness)
		{
			oness = false;
			MTGlobals.uni_camera_Blur = 1;
			StartCoroutine(playsound());
			if ((bool)par)
			{
				par.display = true;
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		// Stop runs for any collider that leaves, before the carbody check.
		audio.Stop();
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		if ((bool)carbody)
		{
			ones = false;
			MTGlobals.uni_camera_Blur = 0;
			if ((bool)par)
			{
				par.display = true;
			}
		}
	}

	public virtual IEnumerator playsound()
	{
		if (!ones)
		{
			ones = true;
			audio.PlayOneShot(win);
			soundTimer = 0;
			yield return new WaitForSeconds(1f);
		}
		soundTimer += 2 * Time.deltaTime;
	}

	public virtual void Main()
	{
	}
}
