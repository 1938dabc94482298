/*
 * Sizes two square on-screen buttons from the screen width in Start.
 */
using UnityEngine;
[System.Serializable]
public class scalingUI : MonoBehaviour {
	public GUITexture leftGui;
	public GUITexture rightGui;
	// Use this for initialization
	public virtual void Start () {
		
		float w = Screen.width;
		// On a 1000-pixel-wide screen each button is 160 by 160; the right one gets an x of -160,
		// so its inset extends leftward from its anchor.
		var button_width = w/6.25f;
		Rect leftInset = leftGui.pixelInset;
		leftInset.width = button_width;
		leftGui.pixelInset = leftInset;
		leftInset = leftGui.pixelInset;
		leftInset.height = button_width;
		leftGui.pixelInset = leftInset;
		Rect rightInset = rightGui.pixelInset;
		rightInset.width = button_width;
		rightGui.pixelInset = rightInset;
		rightInset = rightGui.pixelInset;
		rightInset.height = button_width;
		rightGui.pixelInset = rightInset;
		rightInset = rightGui.pixelInset;
		rightInset.x = -button_width;
		rightGui.pixelInset = rightInset;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		
	}
}
