/*
 * Removes this object at start unless the global wheel selection is 4.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DestoryMeWheel3 : MonoBehaviour
{

    public virtual void Start ()
    {
        if (MTGlobals.selectWheels != 4) {
            UnityEngine.Object.Destroy (gameObject);
        }
    }
}
