/*
 * Destroys every MusicPlayer-tagged object but the first one found, and keeps this one across
 * scene loads.
 */
using UnityEngine;

[System.Serializable]
public class musicplayer : MonoBehaviour
{

void  Awake (){
    var objs  = GameObject.FindGameObjectsWithTag("MusicPlayer");
    for(var i = 1; i < objs.Length; i++)
        Destroy(objs[i]);
    DontDestroyOnLoad(this);    
}
}
