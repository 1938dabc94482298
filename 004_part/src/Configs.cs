/*
 * Copies inspector-set values into static fields so any script can reach them without a reference.
 * BannerConfig.Init does this for banner textures. Configs.Awake does it for sounds, materials,
 * textures, the skin, the shot delay and the player's name and photo, and calls Init on the sound
 * and material configs. The static Configs.Init reads the SoundsConfig and MaterialsConfig
 * statics, applies the materials to tagged scene objects and starts scene-specific audio and GUI.
 * It runs once until BeforeInit clears the flag.
 */
using UnityEngine;
using System;
[Serializable]
public class BannerConfig {
	public Texture _FrontBanner;
	[NonSerialized] 
	public static Texture FrontBanner;
	public Texture _LeftBanner1;
	[NonSerialized]
	public static Texture LeftBanner1;
	public Texture _LeftBanner2;
	[NonSerialized]
	public static Texture LeftBanner2;
	public Texture _LeftBanner3;
	[NonSerialized]
	public static Texture LeftBanner3;
	public Texture _RightBanner1;
	[NonSerialized]
	public static Texture RightBanner1;
	public Texture _RightBanner2;
	[NonSerialized]
	public static Texture RightBanner2;
	public Texture _RightBanner3;
	[NonSerialized]
	public static Texture RightBanner3;
/// <summary>
/// Each static takes whatever the instance holds, including null.
/// </summary>
public virtual void Init () {
		FrontBanner = _FrontBanner;
		LeftBanner1 = _LeftBanner1;
		LeftBanner2 = _LeftBanner2;
		LeftBanner3 = _LeftBanner3;
		RightBanner1 = _RightBanner1;
		RightBanner2 = _RightBanner2;
		RightBanner3 = _RightBanner3;
}
}
[Serializable]
public class Configs : MonoBehaviour {
	public SoundsConfig _Sounds;
	[NonSerialized]
	public static SoundsConfig Sounds;
	public TexturesConfig _Textures;
	[NonSerialized]
	public static TexturesConfig Textures;
	public MaterialsConfig _Materials;
	[NonSerialized]
	public static MaterialsConfig Materials;
	public GUISkin _Skin;
	[NonSerialized]
	public static GUISkin Skin;
	public int _EndShotDelay;
	[NonSerialized]
	public static int EndShotDelay;
	public string _PlayersName;
	[NonSerialized]
	public static string PlayersName;
	public Texture _PlayersPhoto;
	[NonSerialized]
	public static Texture PlayersPhoto;
	[NonSerialized]
	public static bool Initialized;
	[NonSerialized]
	public static int CurrentBallIndex;
	[NonSerialized]
	public static Texture CurrentBallTexture;
/// <summary>
/// Textures is only stored here; unlike Sounds and Materials, its Init is not called.
/// </summary>
public virtual void Awake () {
		Sounds = _Sounds;
		Sounds.Init();
		Materials = _Materials;
		Materials.Init();
		Textures = _Textures;
		Skin = _Skin;
		EndShotDelay = _EndShotDelay;
		PlayersName = _PlayersName;
		PlayersPhoto = _PlayersPhoto;
	}
/// <summary>
/// GameObject.FindWithTag returns null when no object carries the tag, so every single-object tag
/// used here must exist in the scene or the renderer access throws.
/// </summary>
public static void Init () {
		if (!Initialized) {
			Material[] materials;
			// The room's renderer takes four slots, with Walls used for both of the last two.
			materials = new Material[4];
			materials[0] = MaterialsConfig.Back;
			materials[1] = MaterialsConfig.Roof;
			materials[2] = MaterialsConfig.Walls;
			materials[3] = MaterialsConfig.Walls;
			GameObject.FindWithTag("room").renderer.materials = materials;
			GameObject[] colons;
			colons = GameObject.FindGameObjectsWithTag("colons");
			int i;
			for (i = 0; i < colons.Length; i = i + 1) {
				colons[i].renderer.material = MaterialsConfig.Colons;
			}
			Material[] alleyMaterials;
			alleyMaterials = new Material[2];
			// The first slot reuses the existing first material of whichever alley is found first,
			// and that one array is then given to every alley.
			alleyMaterials[0] = GameObject.FindWithTag("alley").renderer.materials[0];
			alleyMaterials[1] = MaterialsConfig.Alley;
			GameObject[] alleys;
			alleys = GameObject.FindGameObjectsWithTag("alley");
			int i1;
			for (i1 = 0; i1 < alleys.Length; i1 = i1 + 1) {
				alleys[i1].renderer.materials = alleyMaterials;
			}
			GameObject.FindWithTag("ball_area").renderer.material = MaterialsConfig.Floor;
			GameObject[] alleyBorderCaps;
			alleyBorderCaps = GameObject.FindGameObjectsWithTag("alley.border.cap");
			int i2;
			for (i2 = 0; i2 < alleyBorderCaps.Length; i2 = i2 + 1) {
				alleyBorderCaps[i2].renderer.material = MaterialsConfig.AlleyBorderCap;
			}
			GameObject[] alleyBorders;
			alleyBorders = GameObject.FindGameObjectsWithTag("alley.border");
			int i3;
			for (i3 = 0; i3 < alleyBorders.Length; i3 = i3 + 1) {
				alleyBorders[i3].renderer.material = MaterialsConfig.AlleyBorder;
			}
			GameObject[] topBorders;
			topBorders = GameObject.FindGameObjectsWithTag("alley.border.top");
			int i4;
			for (i4 = 0; i4 < topBorders.Length; i4 = i4 + 1) {
				topBorders[i4].renderer.material = MaterialsConfig.AlleyTopBorder;
			
			}
			// Scene 0 gets the start clip on the camera only if the camera has an audio source;
			// scene 1 requires the photo, name and ball objects.
			if (Application.loadedLevel == 0) {
				if (GameObject.FindWithTag("MainCamera").audio) {
					GameObject.FindWithTag("MainCamera").audio.clip = SoundsConfig.StartClip;
					GameObject.FindWithTag("MainCamera").audio.Play();
				}
			}
			if (Application.loadedLevel == 1) {
				GameObject.FindWithTag("photo").guiTexture.texture = PlayersPhoto;
				GameObject.FindWithTag("name").guiText.text = PlayersName;
				GameObject.FindWithTag("ball").audio.clip = SoundsConfig.MainClip;
				GameObject.FindWithTag("ball").audio.Play();
			}
			Initialized = true;
		}
	}
/// <summary>
/// Clearing the flag lets the next Init call apply everything again.
/// </summary>
public static void BeforeInit () {
		Initialized = false;
}
}
