/*
 * Each frame starts a coroutine that, while the car's z velocity exceeds 108, plays this object's
 * audio at master volume whenever SoundTimer reaches 7.8.
 */
using UnityEngine;

[System.Serializable]
public class Applause : MonoBehaviour
{
	public  Car car;
	public  float soundVolume;
	public  float SoundTimer;

	public Applause()
	{
		soundVolume = 2f;
		SoundTimer = 3.9f;
	}

	public virtual void Update()
	{
		StartCoroutine(playsound());
	}

	public virtual System.Collections.IEnumerator playsound()
	{
		if (car.rigidbody.velocity.z > 108f)
		{
			if (SoundTimer >= 7.8f)
			{
				audio.volume = MTGlobals.uni_mastervolume;
				audio.Play();
				SoundTimer = 0;
				yield return new WaitForSeconds(0.5f);
			}
			// The timer gains 2 per second, so plays come about 3.9 s apart.
			SoundTimer += 2 * Time.deltaTime;
		}
	}
}
