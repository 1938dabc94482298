/*
 * Menu item that highlights on hover and, when clicked, spawns SoundQuit and quits the application
 * one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuQuit : MonoBehaviour {
	
	public Transform SoundQuit;
	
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
		Instantiate (SoundQuit);
		// The one-second wait gives the quit sound time to start before Quit.
		yield return new WaitForSeconds (1);
    	Application.Quit();
	}
}
