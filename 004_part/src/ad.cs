/*
 * Makes a level tile grow while hovered and shrink back otherwise, and loads the level named after
 * its game object when clicked. A tile showing the @lock texture neither scales nor loads. On
 * Android and iOS, Update raycasts from the touch point and calls the mouse handlers itself.
 */
using UnityEngine;

[System.Serializable]
public class ad : MonoBehaviour
{
	
public Texture @lock;  
private bool zoom;
	

void  OnMouseOver (){
	zoom = true;
	
    if (!(transform.localScale.x > 0.95f) && renderer.material.mainTexture != @lock)  {
        Vector3 scale = transform.localScale;
        scale.x = scale.x + 0.7f * Time.deltaTime;
        scale.y = scale.y + 0.7f * Time.deltaTime;
        transform.localScale = scale;
	}
	    
}

void  OnMouseExit (){
	zoom = false;
}

void  OnMouseDown (){
	if (renderer.material.mainTexture != @lock) {
		ProgressLoadingLevel.loadLevel(gameObject.name);
	}
}
	
void  Update (){
	
    if (!zoom && renderer.material.mainTexture != @lock)  {
        // Shrinks at 0.8 per second until x drops below 0.81, while OnMouseOver stops growing once
        // x passes 0.95, so the tile moves between roughly those two sizes.
        if (!(transform.localScale.x < 0.81f))  {
            Vector3 scale = transform.localScale;
            scale.x = scale.x - 0.8f * Time.deltaTime;
            scale.y = scale.y - 0.8f * Time.deltaTime;
            transform.localScale = scale;
		}
	}
	
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		Ray tapRay  = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit tapHit  = new RaycastHit ();	
		
		if( Input.GetMouseButtonUp(0) && Physics.Raycast(tapRay, out tapHit, 100) && tapHit.collider.gameObject.name ==  gameObject.name){
			OnMouseDown();
		}
		
		if (Physics.Raycast (tapRay, out tapHit, 100)){
			if (tapHit.collider.gameObject.name == gameObject.name){
				OnMouseOver();
			}else{
				OnMouseExit();            
			}
		}
	}			
}
}
