/*
 * Blinks the renderer off and on after Blink is called, and Stop halts it and leaves it visible.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BlinkingRenderer : MonoBehaviour {
	
	bool UserBlink;
	bool ToggleBlink;
	
	public virtual void Start () {
		if (UserBlink) {
		StartCoroutine(Flash());
		}
	}
	
	public virtual void Blink () {
		UserBlink = true;
		ToggleBlink = true;
		Start ();
	}
	
	public virtual void Stop () {
		ToggleBlink = false;
		renderer.enabled = true;
	}
	
	/// <summary>
	/// Each pass hides and then shows for 0.5 s each, then calls Start to launch the next pass.
	/// </summary>
	public virtual IEnumerator Flash () {
		if (ToggleBlink) {
		renderer.enabled = false;
		yield return new WaitForSeconds(.5f);
		renderer.enabled = true;
		yield return new WaitForSeconds(.5f);
		Start ();
		}
	}
}
