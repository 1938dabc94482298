/*
 * Removes this object at start unless wheel selection 1 is active.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DestoryMe : MonoBehaviour
{

    public virtual void Start ()
    {
        if (MTGlobals.selectWheels != 1) {
            UnityEngine.Object.Destroy (gameObject);
        }
    }
}
