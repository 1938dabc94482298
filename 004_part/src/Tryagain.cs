/*
 * Reloads the level named by the stored "onLevel" key, which the onLevel scripts write. A value of
 * 1 loads scene 2, 2 loads 3 and 3 loads 4, and any other value does nothing. Touches that hit
 * this object's collider call OnMouseDown just as a click does.
 */
using UnityEngine;
using System;

[System.Serializable]
public class tryagain : MonoBehaviour {

public virtual void OnMouseDown ()
{


	if (ProfilePrefs.GetInt("onLevel") == 1) // try again for level 1...
	{
	ProgressLoadingLevel.loadLevel(2);
	};

	if (ProfilePrefs.GetInt("onLevel") == 2) // try again for level 2...
	{
	ProgressLoadingLevel.loadLevel(3);
	};


	if (ProfilePrefs.GetInt("onLevel") == 3) // try again for level 3...
	{
	ProgressLoadingLevel.loadLevel(4);
	};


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
