/*
 * Trigger zone that resets the shared rocket power to zero when a car body enters and on every
 * physics step while it stays inside.
 */
using UnityEngine;

[System.Serializable]
public class RocketPowerReduse : MonoBehaviour

{



#region Functions



void  OnTriggerEnter (Collider other)

{
carbody a = other.gameObject.GetComponent(typeof(carbody)) as carbody ;
if (a)
MTGlobals.uni_Powerexposion = 0;
}

void  OnTriggerStay (Collider other)
{
carbody a = other.gameObject.GetComponent(typeof(carbody)) as carbody ;
if (a)
MTGlobals.uni_Powerexposion = 0;
}

#endregion
}
