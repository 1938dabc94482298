/*
 * Every frame, repaints this renderer's material from the global car customization values: the
 * body colour, a strip texture chosen by body index, and four decal layers chosen from
 * Customtexture.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CustomeTexture : MonoBehaviour
{
    public Texture2D[] Customtexture;
    public Texture2D[] Strips;
    public Color carcolor;
    private int carStrips;
    private int carflame;
    private int carnationalflag;
    private int carnumbers;
    private int carbody;

    public virtual void Update ()
    {
        // Channels are stored as 0–255 and scaled to 0–1, so a stored 128 becomes about 0.502.
        carcolor.r = MTGlobals.uni_carcolor_red / 255f;
        carcolor.g = MTGlobals.uni_carcolor_green / 255f;
        carcolor.b = MTGlobals.uni_carcolor_blue / 255f;
        carflame = (int)MTGlobals.uni_flames;
        carStrips = (int)MTGlobals.uni_carStrips;
        carnationalflag = (int)MTGlobals.uni_carnationalflag;
        carnumbers = (int)MTGlobals.uni_numbers;
        carbody = (int)MTGlobals.uni_Body;
        // Every body branch picks Strips[carbody]. Bodies 5 to 7 also force every decal to index
        // 140, the same texture used when a decal value is too low.
        if (carbody >= 0 && carbody < 5) {
            renderer.material.SetTexture ("_DecalTex4",Strips [carbody]);
        } else if (carbody >= 5 && carbody <= 7) {
            renderer.material.SetTexture ("_DecalTex4",Strips [carbody]);
            carnationalflag = 140;
            carStrips = 140;
            carnumbers = 140;
            carflame = 140;
        } else {
            renderer.material.SetTexture ("_DecalTex4",Strips [carbody]);
        }
        if (carflame >= 1) {
            renderer.material.SetTexture ("_DecalTex",Customtexture [carflame]);
        } else {
            renderer.material.SetTexture ("_DecalTex",Customtexture [140]);
        }
        // Numbers accept 0 as a real index, whereas flames, strips and flags need at least 1
        // before falling back to 140.
        if (carnumbers >= 0) {
            renderer.material.SetTexture ("_DecalTex1",Customtexture [carnumbers]);
        } else {
            renderer.material.SetTexture ("_DecalTex1",Customtexture [140]);
        }
        if (carStrips >= 1) {
            renderer.material.SetTexture ("_DecalTex2",Customtexture [carStrips]);
        } else {
            renderer.material.SetTexture ("_DecalTex2",Customtexture [140]);
        }
        if (carnationalflag >= 1) {
            renderer.material.SetTexture ("_DecalTex3",Customtexture [carnationalflag]);
        } else {
            renderer.material.SetTexture ("_DecalTex3",Customtexture [140]);
        }
        carcolor.a = 255;
        renderer.material.SetColor ("_Color",carcolor);
    }
}
