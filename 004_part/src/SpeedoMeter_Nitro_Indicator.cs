/*
 * Draws the nitro needle in OnGUI, centred 234 px from the right and 64 px from the bottom, and
 * rotates it by the shared booster level.
 */
using UnityEngine;

[System.Serializable]
public class SpeedoMeter_Nitro_Indicator : MonoBehaviour

{
	
	public Texture2D indicator;
	public float angle;
	public Vector2 size = new Vector2(128,128);
	public Vector2 pos = new Vector2(0,0);
	public Vector2 pivot = new Vector2(0,0);
	public Rect rect;
	public Matrix4x4 matrixBackup;
	

	
	#region Functions
	


// Use this for initialization
void  Start (){
     UpdateSettings();   
   }
     
 
 
 public void UpdateSettings (){
	
     pos=new Vector2(Screen.width-234,Screen.height-64);
     rect = new Rect(pos.x-size.x*.5f,pos.y-size.y*.5f,size.x,size.y);
     pivot=new Vector2(rect.xMin+rect.width*0.5f,rect.yMin+rect.height*0.5f);
	 
 }
 
 void OnGUI() {
	
     UpdateSettings();
    matrixBackup = GUI.matrix;
	
	if(MTGlobals.displayinfo!=0)
	{
	// The needle turns four degrees per unit, so a booster level of 40 turns it 160 degrees.
	GUIUtility.RotateAroundPivot (Mathf.Abs(MTGlobals.uni_PowerBoosters)*4, pivot);
     GUI.DrawTexture(rect, indicator);
     GUI.matrix = matrixBackup;
	}
	
	
 }
 
 
 	#endregion
}
