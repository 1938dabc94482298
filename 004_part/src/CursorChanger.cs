/*
 * Hides the system cursor while the mouse is over this collider and draws ChangeCursor at the
 * pointer instead.
 */
using UnityEngine;

[System.Serializable]
public class CursorChanger : MonoBehaviour {
	
	Texture2D cursor;
	public Texture2D ChangeCursor;
	
	System.Object normal;
	
	public virtual void OnMouseOver () {  
		Screen.showCursor = false;  
		cursor = ChangeCursor; 
	}
	
	public virtual void OnMouseExit () {  
		Screen.showCursor = true;   
		cursor = ((Texture2D)normal); 
	}
	
	public virtual void OnMouseUp () {  
		Screen.showCursor = true;   
		cursor = ((Texture2D)normal); 
	}
	
	public virtual void Destroy () {  
		Destroy (collider);
	}
	
	public virtual void OnGUI () {  
		// Subtracting mouse y from Screen.height flips bottom-up mouse coordinates into GUI's
		// top-down space.
		GUI.Label(new Rect(Input.mousePosition.x-12,Screen.height-Input.mousePosition.y-10,100,100),cursor);
	}
}
