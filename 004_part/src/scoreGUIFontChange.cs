/*
 * On screens narrower than 700 pixels, swaps in smallFont and its material for the GUIText, then
 * removes this component, since one check is enough.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class scoreGUIFontChange : MonoBehaviour
{
	public Font smallFont;

	public Material smallFontMaterial;

	public virtual void Start()
	{
		if (Screen.width<700)
		{
			guiText.font = smallFont;
			guiText.material = smallFontMaterial;
		}
		UnityEngine.Object.Destroy(this);
	}

	public virtual void Main()
	{
	}
}
