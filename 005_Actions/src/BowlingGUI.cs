/*
 * Stores its GameObject in Bowling.GUIObject so other code can send Strike or Spare to it. Each
 * one shows its effect, plays the effect's animation and the sound, and hides the effect again
 * once the default clip has run its length.
 */
using UnityEngine;
using System.Collections;

public class BowlingGUI : MonoBehaviour {
	
	public GameObject SpareEffect;
	public AudioClip SpareSound;
	public GameObject StrikeEffect;
	public AudioClip StrikeSound;
	
	void Start() {
		Bowling.GUIObject = gameObject;
		SetState(SpareEffect, false);
		SetState(StrikeEffect, false);
	}

	void Strike() {
		StartCoroutine(ShowEffect(StrikeEffect, StrikeSound));
	}
	
	void Spare() {
		StartCoroutine(ShowEffect(SpareEffect, SpareSound));
	}

	/// <summary>
	/// A null effect does nothing, and its sound is not played either.
	/// </summary>
	IEnumerator ShowEffect(GameObject effect, AudioClip sound) {
		if(effect) {
			SetState(effect, true);
			effect.animation.Play();
			audio.PlayOneShot(sound);

			yield return new WaitForSeconds(effect.animation.clip.length);
			SetState(effect, false);
		}
	}
	
	void SetState(GameObject obj, bool state) {
		if(obj) {
			obj.SetActiveRecursively(state);
		}
	}
}
