/*
 * Removes this object at start unless the global wheel selection is 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DestoryMeWheel1 : MonoBehaviour
{

    public virtual void Start ()
    {
        if (MTGlobals.selectWheels != 2) {
            UnityEngine.Object.Destroy (gameObject);
        }
    }
}
