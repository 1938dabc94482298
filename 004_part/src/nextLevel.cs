/*
 * Loads the level after the one named by the stored "onLevel" key. A value of 1 loads scene 3 and
 * 2 loads scene 4, while 3 wraps back to scene 2, and any other value does nothing. Touches on the
 * collider call OnMouseDown just as a click does.
 */
using UnityEngine;
using System;

[System.Serializable]
public class nextLevel : MonoBehaviour {

public virtual void OnMouseDown ()
{


	if (ProfilePrefs.GetInt("onLevel") == 1) // next level after level 1...
	{
	ProgressLoadingLevel.loadLevel(3);
	};

	if (ProfilePrefs.GetInt("onLevel") == 2) // next level after level 2...
	{
	ProgressLoadingLevel.loadLevel(4);
	};


	if (ProfilePrefs.GetInt("onLevel") == 3) // next level after level 3...
	{
	ProgressLoadingLevel.loadLevel(2);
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
