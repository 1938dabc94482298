/*
 * Each GUI pass draws the static score, reset to 3 in Start, as a label with the icon box in the
 * top-left corner.
 */
using UnityEngine;

[System.Serializable]
public class oldBoy_gui : MonoBehaviour
{
	public Texture icon ;
	public static int score ;
	public GUIStyle customSkin;
	
	public virtual void Start()
	{
		score = 3 ;
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin.label = customSkin ;
		GUI.Label (new Rect (0,0,120,110),"OldBoy Life: " + score);		
		GUI.Box (new Rect (0,0,120,110), new GUIContent (icon));
	}
}
