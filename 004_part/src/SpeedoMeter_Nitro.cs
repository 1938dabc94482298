/*
 * Nitro button on the HUD, placed like the main speedometer but at 150 by 150 pixels. While info
 * display is on, it sets the nitro flag when a touch is down with the pointer inside its inset;
 * otherwise it shows the fallback texture.
 */
using UnityEngine;

[System.Serializable]
public class SpeedoMeter_Nitro : MonoBehaviour

{
	public Texture2D[] speedometertexture;
	public Texture2D speedometertexture1;
	public int temp1;
	public int temp2;
	private int temp3=150;
	private int temp4=150;
	#region Functions
	
	// Use this for initialization
	void  Start ()
	
	{
		guiTexture.texture = speedometertexture[4];
		
	}
	
	// Update is called once per frame
	
	void  Update ()
	
	{
		transform.position=new Vector3(0,0,.5f);
		transform.localScale=Vector3.zero;
		if(MTGlobals.displayinfo!=0)
		{
		guiTexture.texture=speedometertexture[(int)MTGlobals.uni_customspeedometer];
		Rect inset = new Rect();
		inset.x=Screen.width-temp1;
		inset.y=Screen.height-(Screen.height+temp2);
		inset.width=temp3;
		inset.height=temp4;
		guiTexture.pixelInset=inset;
		
		
		if(0<Input.touchCount)
		MTGlobals.nitro_pushed=(inset.Contains(Input.mousePosition));
		else
		MTGlobals.nitro_pushed=false;
		
		// A nitro press also counts as a speedometer press. Because SpeedoMeter_Main overwrites
		// that flag, the update order between the two scripts decides which value stands.
		if(MTGlobals.nitro_pushed)
		MTGlobals.speedometer_pushed=true;
		
		
		}
		else
		guiTexture.texture=speedometertexture1; 
	}
	
	
	#endregion
}
