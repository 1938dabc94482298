/*
 * Background layer of the speedometer. While info display is on, it shows texture 1 in a temp3 by
 * temp4 pixel inset placed like the main dial; otherwise it shows the fallback texture.
 */
using UnityEngine;

[System.Serializable]
public class SpeedoMeter_Main_BG : MonoBehaviour

{
	
	public Texture2D[] speedometertexture;
	public Texture2D speedometertexture1;
	public int temp1;
	public int temp2;
	public float a;
	public int temp3=200;
	public int temp4=200;
	#region Functions
	
	// Use this for initialization
	void  Start ()
	
	{
		guiTexture.texture = speedometertexture[0];

	}
	
	// Update is called once per frame
	
	void  Update ()
	
	{
		transform.position=new Vector3(0,0,0);
		transform.localScale=Vector3.zero;
		if(MTGlobals.displayinfo!=0)
		{
		guiTexture.texture=speedometertexture[1];
		// The y value works out to -temp2, matching the main dial's placement.
		guiTexture.pixelInset = new Rect(Screen.width-temp1,Screen.height-(Screen.height+temp2),temp3,temp4);
		
		}
		else
		guiTexture.texture=speedometertexture1;
	}
	
	#endregion
}
