/*
 * Removes this object at start unless the global wheel selection is 3.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DestoryMeWheel2 : MonoBehaviour
{

    public virtual void Start ()
    {
        if (MTGlobals.selectWheels != 3) {
            UnityEngine.Object.Destroy (gameObject);
        }
    }
}
