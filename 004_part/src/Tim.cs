/*
 * Start spawns the Power prefab here, parented under paren when one is set. The first carbody to
 * enter the trigger destroys obj and that booster, spawns two explosions and a ring, and plays
 * sound at master volume. It also takes one from car.gametimemintes, zeroes car.medal and sets
 * MTGlobals._1minbones to 1. Update then grows the ring on all three axes until its y scale
 * exceeds 80 and destroys it.
 */
using System;
using UnityEngine;
[Serializable]
public class Tim : MonoBehaviour
{
	public AudioClip sound;

	public float soundVolume;

	public GameObject Power;

	private GameObject powerbooster;

	private float temp2;

	public GameObject explosion;

	public GameObject explosion1;

	public GameObject ring;

	public GameObject paren;

	private object exp;

	private object exp1;

	private GameObject expring;

	public EndofControl car;

	private bool one1;

	public Texture2D bonus;

	public GameObject obj;

	private float timer;

	public Tim()
	{
		soundVolume = 2f;
		one1 = true;
	}

	public virtual void Start()
	{
		powerbooster = (GameObject)Instantiate(Power, transform.position, transform.rotation);
		if ((bool)paren)
		{
			powerbooster.transform.parent = paren.transform;
		}
	}

	public virtual void Update()
	{
		// This runs only while a ring exists; the Destroy below ends the growth, and the reference
		// then tests false.
		if ((bool)expring)
		{
			// At 60 fps each axis grows by 5 per frame, so a ring starting at scale 1 passes 80
			// after 16 frames, about a quarter second.
			temp2 = 300 * Time.deltaTime;
			Vector3 localScale = expring.transform.localScale;
			localScale.x = expring.transform.localScale.x + temp2;
			expring.transform.localScale = localScale;
			Vector3 localScale2 = expring.transform.localScale;
			localScale2.y = expring.transform.localScale.y + temp2;
			expring.transform.localScale = localScale2;
			Vector3 localScale3 = expring.transform.localScale;
			localScale3.z = expring.transform.localScale.z + temp2;
			expring.transform.localScale = localScale3;
			if (!(expring.transform.localScale.y <= 80))
			{
				Destroy(expring);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		carbody carbody = (carbody)col.gameObject.GetComponent(typeof(carbody));
		// one1 makes the pickup fire once per instance, even if the car enters again.
		if ((bool)carbody && one1)
		{
			if ((bool)obj)
			{
				Destroy(obj);
			}
			Destroy(powerbooster);
			exp = (GameObject)Instantiate(explosion, transform.position, transform.rotation);
			exp1 = (GameObject)Instantiate(explosion1, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(sound, transform.position, MTGlobals.uni_mastervolume);
			audio.volume = 1f;
			audio.volume = MTGlobals.uni_mastervolume;
			car.gametimemintes = car.gametimemintes - 1;
			car.medal = 0;
			MTGlobals._1minbones = 1;
			expring = (GameObject)Instantiate(ring, transform.position, transform.rotation);
			one1 = false;
		}
	}

	public virtual void Main()
	{
	}
}
