/*
 * Shows the level number parsed from the loaded scene name.
 */
using UnityEngine;

public class HUD : MonoBehaviour 
{
	public GUIText level;
	public GUIText score;
	
	// Use this for initialization
	void Start () 
	{
		string[] parsedString = Application.loadedLevelName.ToString().Split('_');
		// Takes the third underscore-separated part, so a scene named A_B_3 shows "Level 3".
		int value = int.Parse(parsedString[2]);
		
		level.text = "Level " + value;
	}
}
