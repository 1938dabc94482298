/*
 * Shows allObjects for showDuration seconds when this object is clicked, hiding mainButtonCollider
 * meanwhile, then hides them again and restores the button.
 */
using UnityEngine;

public class ShowHideObjects : MonoBehaviour {
	
	public GameObject mainButtonCollider;

	public GameObject[] allObjects;
	public float showDuration = 5.0f;
	public bool enableOnStart = false;
	
	float lastTime;
	
	bool mouseWasDown = false;


	void Start () 
	{
		foreach(GameObject go in allObjects)
		{
			go.SetActiveRecursively(enableOnStart);
		}
		
		// With enableOnStart, the timed display starts at once, as if clicked.
		if(enableOnStart) OnMouseDown ();
	}

	void Update () 
	{
		if(mouseWasDown)
		{
			// Real time keeps counting when Time.timeScale is zero; clicked at 10.0s with
			// showDuration 5, the objects hide on the first frame after 15.0s.
			float currentTime = Time.realtimeSinceStartup;
			float passed = currentTime - lastTime;
			
			if(passed > showDuration)
			{
				
				foreach(GameObject go in allObjects)
				{
					go.SetActiveRecursively(false);
				}
				
				mouseWasDown = false;
				
				mainButtonCollider.SetActiveRecursively(true);
				lastTime = Time.realtimeSinceStartup;
			}
		}
	}
	
	public void OnMouseDown()
	{
		lastTime = Time.realtimeSinceStartup;
		mainButtonCollider.SetActiveRecursively(false);
		mouseWasDown = true;
		
		foreach(GameObject go in allObjects)
		{
			go.SetActiveRecursively(true);
		}
	}
}
