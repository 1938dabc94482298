/*
 * Menu item that highlights on hover; a click broadcasts FlyBoy to this object and its children,
 * plays SoundPlay, waits two seconds, then loads OldBoyDream.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuPlay : MonoBehaviour {
	
	public Transform SoundPlay;
	
	public Color mouseOverColor = Color.white;
	private Color originalColor;
	
	public virtual void Start() {
		this.originalColor = this.renderer.sharedMaterial.color;
	}
		
	public virtual void OnMouseEnter () {
		this.renderer.material.color = this.mouseOverColor;
	}
			
	public virtual void OnMouseExit () {
		this.renderer.material.color = this.originalColor;
	}
	
	public virtual IEnumerator OnMouseDown () {
			gameObject.BroadcastMessage("FlyBoy");
			Instantiate (SoundPlay);
			yield return new WaitForSeconds (2);
			// The component is removed before loading, so a later click on this object cannot
			// start the sequence again.
			Destroy((MenuPlay)GetComponent(typeof(MenuPlay)));
			ProgressLoadingLevel.loadLevel ("OldBoyDream");
		}
}
