/*
 * Swaps a GUITexture between its normal and hover textures and reloads the current level when
 * clicked. On Android and iOS, Update tests the touch point against the texture's screen rectangle
 * to call these handlers.
 */
using UnityEngine;

[System.Serializable]
public class ah : MonoBehaviour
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
	ProgressLoadingLevel.loadLevel(Application.loadedLevel);
}

void  Update (){
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		var position = guiTexture.GetScreenRect() ;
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
