/*
 * Recolours the material every frame: X red, Circle green, Title white; when several flags are
 * set, the last one checked wins.
 */
using UnityEngine;

[System.Serializable]
public class SymbolHighlight : MonoBehaviour {
	
	public bool X;
	public bool Circle;
	
	public bool Title;
	
	public virtual void Update () {
		
		if (X == true) {
			renderer.material.color = Color.red;
		}
		if (Circle == true) {
			renderer.material.color = Color.green;
		}
		if (Title == true) {
			renderer.material.color = Color.white;
		}	
	
	}
}
