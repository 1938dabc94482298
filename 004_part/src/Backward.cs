/*
 * Runs a GUITexture button that shows an alternative texture when MTGlobals.displayinfo is 0.
 * Otherwise it shows the chosen speedometer skin near the right edge and sets
 * MTGlobals.backward_pushed only while a touch is down inside it.
 */
using UnityEngine;

[System.Serializable]
public class Backward : MonoBehaviour
{
	public int temp1;
	public int temp2;
	public Texture2D[] speedometertexture;
	public Texture2D speedometertexture1;
	private int temp3;
	private int temp4;

	public Backward()
	{
		temp3 = 150;
		temp4 = 150;
	}

	public virtual void Start()
	{
		guiTexture.texture = speedometertexture[4];
	}

	public virtual void Update()
	{
		transform.position = new Vector3(0, 0, 0.5f);
		// With zero scale, pixelInset alone sets the on-screen rect.
		transform.localScale = Vector3.zero;
		if (MTGlobals.displayinfo == 0)
		{
			guiTexture.texture = speedometertexture1;
			return;
		}
		guiTexture.texture = speedometertexture[(int)MTGlobals.uni_customspeedometer];
		// The y term reduces to -temp2.
		var rect1 = new Rect(Screen.width - temp1, Screen.height - (Screen.height + temp2), temp3, temp4);
		guiTexture.pixelInset = rect1;
		if (Input.touchCount > 0)
		{
			MTGlobals.backward_pushed = rect1.Contains(Input.mousePosition);
			return;
		}
		MTGlobals.backward_pushed = false;
	}
}
