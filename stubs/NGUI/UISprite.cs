// Stand-in for NGUI 2.x's sprite and texture widgets (UISprite, UISlicedSprite, UITexture): they keep what they show.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Material material;
}
