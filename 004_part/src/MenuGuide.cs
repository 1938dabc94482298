/*
 * Menu item that highlights on hover and, half a second after a click, spawns five Line prefabs
 * and removes its own component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuGuide : MonoBehaviour {
	
	public Transform Line1;
	public Transform Line2;
	public Transform Line3;
	public Transform Line4;
	public Transform Line5;
	
	public Color mouseOverColor = Color.white;
	private Color originalColor;
	
	public virtual void Start() {
		// sharedMaterial is read so the stored colour is the untouched original, before
		// renderer.material makes a per-renderer copy.
		this.originalColor = this.renderer.sharedMaterial.color;
	}
		
	public virtual void OnMouseEnter () {
		this.renderer.material.color = this.mouseOverColor;
	}
			
	public virtual void OnMouseExit () {
		this.renderer.material.color = this.originalColor;
	}
	
	public virtual IEnumerator OnMouseDown () {
			yield return new WaitForSeconds (0.5f);
			Instantiate (Line1);
			Instantiate (Line2);
			Instantiate (Line3);
			Instantiate (Line4);
			Instantiate (Line5);
			Destroy((MenuGuide)GetComponent(typeof(MenuGuide)));
	}
}
