/*
 * Loads scene 4 on a click, or on a new touch whose ray hits this object's collider within 1000
 * units, by calling OnMouseDown from Update.
 */
using UnityEngine;
using System;

[System.Serializable]
public class level3 : MonoBehaviour {


public virtual void OnMouseDown () // Load Level...
{
	ProgressLoadingLevel.loadLevel(4);
}


public virtual void Update ()
{

	foreach(Touch touch in Input.touches)
	{
	    if(touch.phase == TouchPhase.Began)
		{
			var ray = Camera.main.ScreenPointToRay (touch.position);

			RaycastHit hit;

			if(gameObject.collider && gameObject.collider.Raycast(ray, out hit, 1000))
				OnMouseDown();
		}
	}
}



}
