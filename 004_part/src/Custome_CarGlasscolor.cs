/*
 * Each frame, copies the global glass colour, stored as 0–255 per channel, onto this renderer's
 * material colour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Custome_CarGlasscolor : MonoBehaviour
{
    public Color carcolor;

    public virtual void Update ()
    {
        carcolor.r = MTGlobals.uni_carcolor_glass_red / 255f;
        carcolor.g = MTGlobals.uni_carcolor_glass_green / 255f;
        carcolor.b = MTGlobals.uni_carcolor_glass_blue / 255f;
        carcolor.a = 255;
        renderer.material.SetColor ("_Color",carcolor);
    }
}
