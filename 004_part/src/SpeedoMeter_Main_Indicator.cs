/*
 * Draws the speedometer needle in OnGUI. It rebuilds the rect on every call so the needle follows
 * the screen size, and rotates it around the rect's centre by an angle taken from the car speed.
 */
using UnityEngine;

[System.Serializable]
public class SpeedoMeter_Main_Indicator : MonoBehaviour

{
	
	public Texture2D indicator;
	public float angle;
	public Vector2 size = new Vector2(128,128);
	public Vector2 pos = new Vector2(0,0);
	public Vector2 pivot = new Vector2(0,0);
	public Rect rect;
	public Matrix4x4 matrixBackup;
	public int spee;

	
	#region Functions
	


// Use this for initialization
void  Start (){
     UpdateSettings();   
   }
     
 
 
 public void UpdateSettings (){
     pos=new Vector2(Screen.width-25,Screen.height-29);
     // The rect ends at pos, so its lower right corner sits 25 px from the right and 29 px from
     // the bottom.
     rect = new Rect(pos.x-size.x,pos.y-size.y,size.x,size.y);
     pivot=new Vector2(rect.xMin+rect.width*0.5f,rect.yMin+rect.height*0.5f);
 }
 
 void OnGUI() {
	
     UpdateSettings();
    matrixBackup = GUI.matrix;
	// For example, a speed of 120 gives 180 degrees, while 250 gives 375, which is clamped to 300.
	spee=(int)(Mathf.Abs(MTGlobals.uni_carspeed)*1.5f);
	if(spee>=300)
	spee=300;
if(MTGlobals.displayinfo!=0)
	{
	GUIUtility.RotateAroundPivot (spee, pivot);
     GUI.DrawTexture(rect, indicator);
     // Restores the matrix so that later GUI drawing is not rotated.
     GUI.matrix = matrixBackup;
	}
 }
 
 
 	#endregion
}
