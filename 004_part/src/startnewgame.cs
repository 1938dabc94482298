/*
 * Text button that turns green on hover and yellow otherwise; a click resets the saved
 * killredlevel to 0 and reloads the current level. On Android and iOS, Update hit-tests the touch
 * point against the text's screen rectangle.
 */
using UnityEngine;

[System.Serializable]
public class startnewgame : MonoBehaviour
{
	

void  Start (){
	guiText.material.color = Color.yellow;
}
	
void  OnMouseOver (){	
	guiText.material.color = Color.green;
}

void  OnMouseExit (){
	guiText.material.color = Color.yellow;
}

void  OnMouseDown (){
	ProfilePrefs.SetInt("killredlevel",0);
	ProgressLoadingLevel.loadLevel(Application.loadedLevel);
}
	
	

void  Update (){
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		var position = guiText.GetScreenRect() ;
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
