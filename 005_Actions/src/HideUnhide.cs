/*
 * When hideOnTouchEnded is set, tints the GUITexture every frame: visibleColor while the pointer
 * is over it, hiddenColor otherwise.
 */
using UnityEngine;

public class HideUnhide : MonoBehaviour {
	

    public GUITexture guiTexture;
 	public bool hideOnTouchEnded = false;
	public Color hiddenColor;
	public Color visibleColor;


    void Start() {
        // Uses the GUITexture on this object when none was assigned.
        if (!guiTexture) guiTexture = (GUITexture)GetComponent("GUITexture");
    }
   
 
    void Update() {
        if (hideOnTouchEnded) {
            if (guiTexture.HitTest(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z))) {
                guiTexture.color = visibleColor;
            } else {
                guiTexture.color = hiddenColor;
            }
        }
    }
}
