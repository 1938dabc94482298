/*
 * Each frame, sets the alpha map from Customtexture, indexed by the stored car4_main value.
 */
using System;
using UnityEngine;

[System.Serializable]
public class av : MonoBehaviour
{
    public Texture2D[] Customtexture;

    public virtual void Update ()
    {
        renderer.material.SetTexture ("_AlphaMap",Customtexture [ProfilePrefs.GetInt ("car4_main")]);
    }
}
