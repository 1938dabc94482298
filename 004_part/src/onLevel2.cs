/*
 * Writes "onLevel" as 2 each frame for tryagain and nextLevel.
 */
using UnityEngine;
using System;

[System.Serializable]
public class onLevel2 : MonoBehaviour {

public virtual void Update ()
{

ProfilePrefs.SetInt("onLevel", 2);

}


}
