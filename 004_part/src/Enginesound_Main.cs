/*
 * Sets this object's audio volume to the master volume once at start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Enginesound_Main : MonoBehaviour
{

    public virtual void Start ()
    {
        audio.volume = MTGlobals.uni_mastervolume;
    }
}
