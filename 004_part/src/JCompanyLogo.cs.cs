/*
 * Runs the splash screen: it wipes saved data on the first launch, resets global settings to
 * defaults, plays the intro animation, then draws the company logo, the game logo and a loading
 * label before requesting the main menu scene.
 */
using UnityEngine;

[System.Serializable]
public class CompanyLogo : MonoBehaviour
{
	
	public Texture2D companylogo;
	public Texture2D gamelogo;
	public float loading;
	public Color carcolor;
	
	public float pos1;
	public float pos2;
	
	public GUISkin guiSkin;
	
	public void Awake()
	{
		// "delpr" records that the wipe has happened, so DeleteAll runs only until that flag is
		// stored.
		if(ProfilePrefs.GetInt("delpr") != 1)
		{
			ProfilePrefs.DeleteAll();
			ProfilePrefs.SetInt("delpr",1);
		}
	}
	
	public void Start () 
	{
		 MTGlobals.uni_mastervolume = 1.0f;
		 ProfilePrefs.SetFloat("uni_musicvolume",1.0f);
		 ProfilePrefs.SetFloat("uni_musicvolume1",1.0f);
		 
		 MTGlobals.uni_carcolor_red  = 0;
		 MTGlobals.uni_carcolor_green = 0;
		 MTGlobals.uni_carcolor_blue = 0;
		 
		 MTGlobals.uni_carcolor_red  = 50;
		 MTGlobals.uni_carcolor_blue = 50;
		 MTGlobals.uni_carcolor_green = 50;
		
		 MTGlobals.uni_Body = 2;
		 MTGlobals.selectWheels = 1;
		 MTGlobals.uni_flames  = 121;
		 
		 MTGlobals.uni_qualitysetting = 0;
		 MTGlobals.uni_carnationalflag  = 0;
		 MTGlobals.uni_numbers  = -1;
		
		 MTGlobals.uni_postprocessing = 1;
		
		 MTGlobals.profilemenu = 1;
		
		 MTGlobals.selectWheels = 1;
		 
		 if((object)ProfilePrefs.GetInt("car") == null)
			{
				ProfilePrefs.SetInt("car",1);
			}
			
		
		 animation.Play("introscreen");
	}

	public void OnGUI()
	{
		GUI.skin = guiSkin;
		Screen.showCursor = false;
		
		// loading grows by twice the frame time per OnGUI call; at one call per frame the game
		// logo replaces the company logo after about half a second, and loading begins after about
		// one second.
		loading += Time.deltaTime * 2;
		if(loading >= 1)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),gamelogo,ScaleMode.StretchToFill);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),companylogo,ScaleMode.StretchToFill);
		}
		
		if(loading > 2)
		{
			GUI.Label(new Rect(Screen.width - pos1,Screen.height - pos2,542,448),"Loading...");
			ProgressLoadingLevel.loadLevel("GameMainMenu");
		}
	}
}
