/*
 * Draws an end-of-round panel showing the static score, with a button that loads the scene named
 * by nextLevel and a Quit button.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

	public string nextLevel;
	public GUISkin customSkin;
	
	void OnGUI()
	{
		GUI.skin = customSkin;
		// The group starts a tenth of the way across and 40% down the screen, and the child rects
		// below are placed relative to it.
		GUI.BeginGroup(new Rect(Screen.width / 10, Screen.height / 2.5f, 200, 200));
		GUI.Box(new Rect(0,0,200,200), "Round Over");
		
		GUI.Label(new Rect(40,40,200,50), "Your total score is " + Score.score);
		
		if (GUI.Button(new Rect(50, 80, 100, 50), nextLevel))
		{
			Application.LoadLevel(nextLevel);
		}
		if (GUI.Button(new Rect(50, 140, 100, 50), "Quit"))
		{
			Application.Quit();
			Application.OpenURL("http://www.unitytutorials.com");
		}
		
		GUI.EndGroup();
	}
}
