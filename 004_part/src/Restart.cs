/*
 * Adds a component whose Update runs every frame and does nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class restart : MonoBehaviour {


public virtual void Update ()
{


}



}
