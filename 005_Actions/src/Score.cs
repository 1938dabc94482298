/*
 * Holds the static score that ThroughHoop adds to; OnGUI draws nothing.
 */
using UnityEngine;

public class Score : MonoBehaviour 
{
	public static int score;
	public static int lastScore;
	public GUISkin customSkin;
	
	void OnGUI()
	{
	}
}
