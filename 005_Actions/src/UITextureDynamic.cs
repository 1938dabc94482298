using UnityEngine;

/// <summary>
/// Companion of UILabelDynamic for pictures: when enabled it loads the texture named File from
/// Resources into the UITexture on the same object. Turning it off and on reloads File.
/// </summary>
[ExecuteInEditMode]
public class UITextureDynamic : MonoBehaviour
{
	public string File = string.Empty;

	void OnEnable()
	{
		UITexture texture = GetComponent<UITexture>();
		if (texture == null || File == string.Empty)
			return;
		texture.material.mainTexture = Resources.Load(File, typeof(Texture2D)) as Texture2D;
	}
}
