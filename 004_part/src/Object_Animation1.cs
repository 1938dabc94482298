/*
 * Spins about the local X axis at 45 degrees per second and keeps its audio at master volume.
 */
using UnityEngine;

[System.Serializable]
public class Object_Animation1 : MonoBehaviour

{



#region Globals

#endregion

#region Functions

void  Update ()

{

audio.volume = MTGlobals.uni_mastervolume;
transform.Rotate(45*Time.deltaTime, 0,0);
}

#endregion
}
