/*
 * HUD speedometer button. While info display is on, it picks its texture from the custom
 * speedometer index and places a 200 by 200 pixel inset temp1 pixels from the right edge. It
 * reports a press only while a touch is down inside that inset; otherwise it shows the fallback
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class SpeedoMeter_Main : MonoBehaviour

{
	public Texture2D[] speedometertexture;
	 public Texture2D speedometertexture1;
	public int temp1;
	public int temp2;
	private int temp3=200;
	private int temp4=200;
	#region Functions
	
	// Use this for initialization
	void  Start ()
	
	{
		guiTexture.texture = speedometertexture[4];
		MTGlobals.speedometer_pushed=false;
		
	}
	
	// Update is called once per frame
	
	void  Update ()
	
	{
		if(MTGlobals.displayinfo!=0)
		{
		
		transform.position=new Vector3(0,0,.5f);
		transform.localScale=Vector3.zero;
		
	
		guiTexture.texture=speedometertexture[(int)MTGlobals.uni_customspeedometer];
		Rect inset = new Rect();
		inset.x=Screen.width-temp1;
		// This works out to -temp2 at any screen height, so a negative temp2 lifts the inset above
		// the bottom edge.
		inset.y=Screen.height-(Screen.height+temp2);
		inset.width=temp3;
		inset.height=temp4;
		guiTexture.pixelInset=inset;
		

		
		
		// The pointer position is tested against the same inset that was just assigned.
		if(0<Input.touchCount)
		MTGlobals.speedometer_pushed=(inset.Contains(Input.mousePosition));
		
		else
		MTGlobals.speedometer_pushed=false;
		
		}
		else
		guiTexture.texture=speedometertexture1;
	}
	
	
	#endregion
}
