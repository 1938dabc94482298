/*
 * Fills this object's UISlider with the share of actions in category the user has completed,
 * recomputing once per second.
 */
using System;
using UnityEngine;

public class Progress : MonoBehaviour
{
	private UISlider progressbar;
	public string category = string.Empty;

	void Start ()
	{
		Invoke("CalculateProgress", 1f);
	}
	
	public void CalculateProgress()
	{
		if (progressbar == null)
		{
			progressbar = GetComponent<UISlider>();
		}
		
		if (progressbar)
		{
			int actions = UserActions.ActionCount(category);
			int userActions = UserActions.UserAccompleshedAction(category);
			
			// With no actions the slider keeps its value; 3 of 12 gives 0.25.
			if (actions > 0)
			{
				progressbar.sliderValue = (float)userActions / (float)actions; 
			}
			
			Invoke("CalculateProgress", 1f);
		}
	}
}
