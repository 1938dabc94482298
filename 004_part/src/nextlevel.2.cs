/*
 * Hover-swapping GUITexture button that loads the next numbered scene, and takes touches on
 * Android and iOS as mouse events.
 */
using UnityEngine;

[System.Serializable]
public class nextlevel : MonoBehaviour
{
	

public Texture2D textura;
public Texture2D texturaover;

void  OnMouseOver (){
	guiTexture.texture = texturaover;
}


void  OnMouseExit (){
	guiTexture.texture = textura;
}

void  OnMouseDown (){
    // The scene name needs at least three underscore-separated parts with a number third; x_y_09
    // becomes x_y_10, and any parts after the third are dropped.
    var parts = Application.loadedLevelName.Split("_"[0]) as string[];
    var id  = int.Parse(parts[2]);
    id++;
    var level = parts[0] + "_" + parts[1] + "_" + id.ToString("00");
	ProgressLoadingLevel.loadLevel(level);
}

void  Update (){
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		var position = guiTexture.GetScreenRect();
		if( Input.GetMouseButtonUp(0) && position.Contains(Input.mousePosition)){
			OnMouseDown();
		}
		
		if (position.Contains(Input.mousePosition)){
				OnMouseOver();
			}else{
				OnMouseExit();            
			}	
	}		
}
}
