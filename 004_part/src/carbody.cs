using System;
using UnityEngine;

[System.Serializable]
public class carbody : MonoBehaviour
{
    // Marks the truck's body collider, so triggers can tell the player's car from other objects.
}
